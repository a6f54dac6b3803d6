// Stand-in for Unity's animation part (Animator, its controller and state behaviours, the legacy Animation).
// Nothing is drawn: states, parameters and play times are kept and read back on the game clock.
using System.Collections.Generic;

namespace UnityEngine {
	public class Animator : Behaviour {
		public RuntimeAnimatorController runtimeAnimatorController;
		public float speed = 1f;
		Dictionary<string, object> parametri = new Dictionary<string, object>();
		string stanje;
		float ulazak;

		protected internal override void OnCloned(Component original) { parametri = new Dictionary<string, object>(parametri); }

		public void SetBool(string name, bool value) { parametri[name] = value; }
		public bool GetBool(string name) { return parametri.TryGetValue(name, out object v) && (bool)v; }
		public void SetTrigger(string name) { parametri[name] = true; }
		public void SetInteger(string name, int value) { parametri[name] = value; }
		public int GetInteger(string name) { return parametri.TryGetValue(name, out object v) ? (int)v : 0; }
		public void SetFloat(string name, float value) { parametri[name] = value; }
		public float GetFloat(string name) { return parametri.TryGetValue(name, out object v) ? (float)v : 0f; }

		// Enters the state now (the host does it where the controller's transitions would) and calls
		// OnStateEnter on the behaviours the controller holds for that state.
		public void Play(string stateName) {
			stanje = stateName;
			ulazak = Time.time;
			if (runtimeAnimatorController != null && runtimeAnimatorController.stateBehaviours.TryGetValue(stateName, out List<StateMachineBehaviour> lista))
				foreach (StateMachineBehaviour b in lista.ToArray()) b.OnStateEnter(this, GetCurrentAnimatorStateInfo(0), 0);
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) {
			float duzina = runtimeAnimatorController != null ? runtimeAnimatorController.LengthOf(stanje) : 1f;
			return new AnimatorStateInfo(stanje, duzina, stanje == null ? 0f : (Time.time - ulazak) * speed / duzina);
		}
	}

	public struct AnimatorStateInfo {
		string ime;
		public float length { get; }
		public float normalizedTime { get; }
		public AnimatorStateInfo(string name, float length, float normalizedTime) { ime = name; this.length = length; this.normalizedTime = normalizedTime; }
		public bool IsName(string name) { return ime == name; }
	}

	// What the controller asset holds: its clips (a state plays the clip of its own name) and the behaviours put on its states.
	public class RuntimeAnimatorController : Object {
		public AnimationClip[] animationClips = new AnimationClip[0];
		public Dictionary<string, List<StateMachineBehaviour>> stateBehaviours = new Dictionary<string, List<StateMachineBehaviour>>();

		// A state without a clip lasts one second, as in Unity.
		internal float LengthOf(string state) {
			foreach (AnimationClip c in animationClips) if (c != null && c.name == state && c.length > 0f) return c.length;
			return 1f;
		}
	}

	public class StateMachineBehaviour : Object {
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {}
		public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {}
	}

	public class AnimationClip : Object {
		public float length = 1f;
	}

	public class AnimationState {
		public string name;
		public float length = 1f;
		internal float pocetak;
		public float time { get { return Time.time - pocetak; } set { pocetak = Time.time - value; } }
	}

	// The legacy Animation component: one clip plays at a time, a queued one follows when it ends.
	public class Animation : Behaviour {
		Dictionary<string, AnimationState> stanja = new Dictionary<string, AnimationState>();
		AnimationState trenutno;
		string sledece;

		protected internal override void OnCloned(Component original) { stanja = new Dictionary<string, AnimationState>(); trenutno = null; sledece = null; }

		public AnimationState this[string name] {
			get {
				if (!stanja.TryGetValue(name, out AnimationState s)) stanja[name] = s = new AnimationState { name = name };
				return s;
			}
		}

		// A clip that already plays goes on (set its time to rewind it); another one starts from its beginning.
		public bool Play(string animation) {
			Osvezi();
			AnimationState s = this[animation];
			if (trenutno != s) { s.time = 0f; trenutno = s; }
			sledece = null;
			return true;
		}

		public void PlayQueued(string animation) {
			Osvezi();
			if (trenutno == null) Play(animation); else sledece = animation;
		}

		public void Stop() { trenutno = null; sledece = null; }

		public bool IsPlaying(string name) {
			Osvezi();
			return trenutno != null && trenutno.name == name;
		}

		void Osvezi() {
			while (trenutno != null && trenutno.time >= trenutno.length) {
				float kraj = trenutno.pocetak + trenutno.length;
				trenutno = sledece == null ? null : this[sledece];
				sledece = null;
				if (trenutno != null) trenutno.pocetak = kraj;
			}
		}
	}
}
