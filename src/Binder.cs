/*
 * Exposes native iOS functions to the game as static methods. Each native function is a private
 * extern bound with DllImport("__Internal"). Each public wrapper of the same name, minus the
 * leading underscore, checks that the app is running as an iOS player before passing its arguments
 * on unchanged. On any other platform, including the editor, the void wrappers return without
 * doing anything and the two bool wrappers return false. The class holds no fields or instance
 * state, so callers can use the wrappers in any order without an instance, even though the class
 * derives from MonoBehaviour.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.InteropServices;

/// <summary>
/// Every member is static, so attaching this component to an object adds no behaviour; callers use
/// Binder.Name(...) directly.
/// </summary>
public class Binder : MonoBehaviour {

	//////<<<<<---------- IOS ---------->>>>>//////

	#region Ios
	[DllImport("__Internal")]	
	private static extern void _ShareSlikeFB(string appSignature);

	/// <summary>
	/// "__Internal" makes the runtime look the symbol up in the app's own binary, where statically
	/// linked iOS plugin code lives. The C symbol must therefore match the declared name exactly,
	/// leading underscore included.
	/// </summary>
	[DllImport("__Internal")]	
	private static extern void _ShareSlikeTW(string appSignature);
	
	[DllImport("__Internal")]	
	private static extern void _ShareSlikeIN(string appSignature);
	
	[DllImport("__Internal")]	
	private static extern void _ShareSlikeDefault(string appSignature);	
	
	/// <summary>
	/// Declared as returning bool, but the OsveziGaleriju wrapper discards the value, so callers
	/// get nothing back.
	/// </summary>
	[DllImport("__Internal")]	
	private static extern bool _OsveziGaleriju(string appSignature);
	
	[DllImport("__Internal")]	
	private static extern void _RazneFunkcije(string appSignature);
	
	[DllImport("__Internal")]	
	private static extern void _Flurry(string appSignature);
	
	[DllImport("__Internal")]	
	private static extern void _Toastuj(string appSignature);
	
	[DllImport("__Internal")]	
	private static extern void _TrenutniJezikIgre(string appSignature);

	[DllImport("__Internal")]	
	private static extern void _ProveriVideoReklame(string appSignature);

	[DllImport("__Internal")]	
	private static extern void _PustiVideoReklame(string appSignature);

	[DllImport("__Internal")]	
	private static extern void _Reklame(string appSignature);
	
	[DllImport("__Internal")]	
	private static extern void _PostScoreConnect(string appSignature);
	
	[DllImport("__Internal")]	
	private static extern void _PostScoreTower(string appSignature);
	
	[DllImport("__Internal")]	
	private static extern void _PostScoreStarJump(string appSignature);
	
	[DllImport("__Internal")]	
	private static extern void _OpenLeaderboard(string appSignature);
	
	[DllImport("__Internal")]	
	private static extern void _PrikaziAchivement(string appSignature);
	
	[DllImport("__Internal")]	
	private static extern void _OtkljucajAchivement(string appSignature);
	
	/// <summary>
	/// This is the only extern that takes a float. Progress and achId are passed in that order, and
	/// this class does no range check on progress.
	/// </summary>
	[DllImport("__Internal")]	
	private static extern void _PodesiAchivement(float progress, string achId);
	
	[DllImport("__Internal")]	
	private static extern void _SnimiFajl(string appSignature);
	
	[DllImport("__Internal")]	
	private static extern void _SnimiFajloveSaClauda(string appSignature);
	
	/// <summary>
	/// One of the two externs whose bool result reaches callers, through StanjeClauda.
	/// </summary>
	[DllImport("__Internal")]	
	private static extern bool _StanjeClauda(string appSignature);
	
	[DllImport("__Internal")]	
	private static extern void _ProveriCene(string appSignature);
	
	[DllImport("__Internal")]	
	private static extern void _RestorePurchase(string appSignature);
	
	[DllImport("__Internal")]	
	private static extern void _KupiPaket1Diamonds(string appSignature);
	
	[DllImport("__Internal")]	
	private static extern void _KupiPaket2Diamonds(string appSignature);
	
	[DllImport("__Internal")]	
	private static extern void _KupiPaket3Diamonds(string appSignature);
	
	[DllImport("__Internal")]	
	private static extern void _KupiPaket4Diamonds(string appSignature);

	[DllImport("__Internal")]	
	private static extern void _KupiPaket5Diamonds(string appSignature);
	
	[DllImport("__Internal")]	
	private static extern void _KupiSpecialOfferDiamonds(string appSignature);
	
	[DllImport("__Internal")]	
	private static extern void _OtvoriEksternu(string appSignature);
	
	/// <summary>
	/// The other extern whose bool reaches callers, through CheckIfExternalGameInstalled.
	/// </summary>
	[DllImport("__Internal")]	
	private static extern bool _CheckIfExternalGameInstalled(string appSignature);

	/// <summary>
	/// Takes a rectangle as position and size, plus a screen width and height, all as ints;
	/// _PozicijaNativeInterstitial has the same six-int shape.
	/// </summary>
	[DllImport("__Internal")]	
	private static extern void _PozicijaBubble(int pozX, int pozY, int width, int height, int scwidth, int scheight);

	/// <summary>
	/// Its parameter is named arg, but the SkloniNativeAd wrapper passes its appSignature parameter
	/// into it.
	/// </summary>
	[DllImport("__Internal")]	
	private static extern void _SkloniNativeAd(string arg);

	[DllImport("__Internal")]	
	private static extern void _PutanjeDoSlikeZaNativeAd(string appSignature);

	[DllImport("__Internal")]
	private static extern void _PodesiBadgeNewStuff(string appSignature);

	[DllImport("__Internal")]
	private static extern void _ProveriStanjeKameraPermisija(string appSignature);

	[DllImport("__Internal")]
	private static extern void _UpaliSistemskiDijalogZaKameraPermisiju(string appSignature);

	#endregion

	#region Ios


	/// <summary>
	/// The externs in this second Ios region use the same __Internal binding and are wrapped the
	/// same way further down.
	/// </summary>
	[DllImport("__Internal")]
	private static extern void _PozicijaNativeInterstitial(int pozX, int pozY, int width, int height, int scwidth, int scheight);

	[DllImport("__Internal")]
	private static extern void _SkloniNativeAdInterstitial(string arg);

	[DllImport("__Internal")]
	private static extern void _PutanjaInterstitial1Logo(string appSignature);

	[DllImport("__Internal")]
	private static extern void _PutanjaInterstitial1BigImage(string appSignature);

	/// <summary>
	/// _AskForCode and _ShareCode also take a string named arg, which the wrappers fill from their
	/// appSignature parameter.
	/// </summary>
	[DllImport("__Internal")]
	private static extern void _AskForCode(string arg);

	[DllImport("__Internal")]
	private static extern void _ShareCode(string arg);




	#endregion
	//////<<<<<---------- IOS ---------->>>>>//////

	public static void PodesiBadgeNewStuff(string appSignature) {
		// The platform check keeps the native symbol from being called elsewhere. In the editor or
		// on Android the __Internal entry point does not exist, and the call would throw instead
		// of doing nothing.
		if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			_PodesiBadgeNewStuff(appSignature);
		}
	}

	public static void TrenutniJezikIgre(string appSignature) {
		if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			_TrenutniJezikIgre(appSignature);
		}
	}

	/// <summary>
	/// Returns false when not on iOS, so a caller cannot tell "not installed" apart from "not
	/// running on iOS".
	/// </summary>
	public static bool CheckIfExternalGameInstalled(string appSignature) {
		if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			return _CheckIfExternalGameInstalled(appSignature);
		}
		return false;
	}
	
	public static void OtvoriEksternu(string appSignature) {
		if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			_OtvoriEksternu(appSignature);
		}
	}
	
	public static void RazneFunkcije(string appSignature) {
		if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			_RazneFunkcije(appSignature);
		}
	}
	
	public static void Flurry(string appSignature) {
		if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			_Flurry(appSignature);
		}
	}
	
	public static void Toastuj(string appSignature) {
		if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			_Toastuj(appSignature);
		}
	}

	/// <summary>
	/// Any bool reported by the native side is dropped here.
	/// </summary>
	public static void OsveziGaleriju(string appSignature) {
		if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			_OsveziGaleriju(appSignature);
		}
	}

	public static void ProveriCene(string appSignature) {
		if (Application.platform == RuntimePlatform.IPhonePlayer) {

			_ProveriCene(appSignature);

		}
	}

	/// <summary>
	/// The KupiPaket wrappers differ only in which extern they call. Each passes the string through
	/// unchanged, and none returns a result to the caller.
	/// </summary>
	public static void KupiPaket1Diamonds (string appSignature) {		
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			_KupiPaket1Diamonds(appSignature);
		}
	}
	
	public static void KupiPaket2Diamonds (string appSignature) {		
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			_KupiPaket2Diamonds(appSignature);
		}
	}
	
	public static void KupiPaket3Diamonds (string appSignature) {		
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			_KupiPaket3Diamonds(appSignature);
		}
	}
	
	public static void KupiPaket4Diamonds (string appSignature) {		
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			_KupiPaket4Diamonds(appSignature);
		}
	}

	public static void KupiPaket5Diamonds (string appSignature) {		
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			_KupiPaket5Diamonds(appSignature);
		}
	}
	
	public static void KupiSpecialOfferDiamonds (string appSignature) {		
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			_KupiSpecialOfferDiamonds(appSignature);
		}
	}

	public static void RestorePurchase(string appSignature) {
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			_RestorePurchase(appSignature);
		}
	}

	/// <summary>
	/// Uses the same false fallback as CheckIfExternalGameInstalled when not on iOS.
	/// </summary>
	public static bool StanjeClauda(string appSignature) {
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			return _StanjeClauda(appSignature);
		}
		return false;
	}

	public static void SnimiFajl(string appSignature) {
		if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			_SnimiFajl(appSignature);
		}
	}
	
	public static void SnimiFajloveSaClauda(string appSignature) {
		if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			_SnimiFajloveSaClauda(appSignature);
		}
	}
	
	/// <summary>
	/// The four ShareSlike wrappers have identical bodies apart from the extern they call.
	/// </summary>
	public static void ShareSlikeFB(string appSignature) {
		if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			_ShareSlikeFB(appSignature);
		}
	}
	
	public static void ShareSlikeTW(string appSignature) {
		if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			_ShareSlikeTW(appSignature);
		}
	}
	
	public static void ShareSlikeIN(string appSignature) {
		if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			_ShareSlikeIN(appSignature);
		}
	}
	
	public static void ShareSlikeDefault(string appSignature) {
		if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			_ShareSlikeDefault(appSignature);
		}
	}


	/// <summary>
	/// Returns nothing, so the result of the check is not delivered through this method.
	/// </summary>
	public static void ProveriStanjeKameraPermisija(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_ProveriStanjeKameraPermisija(appSignature);
		}
	}

	public static void UpaliSistemskiDijalogZaKameraPermisiju(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_UpaliSistemskiDijalogZaKameraPermisiju(appSignature);
		}
	}



	/// <summary>
	/// ProveriVideoReklame and PustiVideoReklame are independent calls, and this class enforces no
	/// order between them.
	/// </summary>
	public static void ProveriVideoReklame(string appSignature) {
		if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			_ProveriVideoReklame(appSignature);
		}
	}

	public static void PustiVideoReklame(string appSignature) {
		if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			_PustiVideoReklame(appSignature);
		}
	}

	public static void Reklame(string appSignature) {
		if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			_Reklame(appSignature);
		}
	}

	public static void PutanjeDoSlikeZaNativeAd(string appSignature) {
		if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			_PutanjeDoSlikeZaNativeAd(appSignature);
		}
	}
	
	/// <summary>
	/// The three PostScore wrappers each take a single string; no number is formatted or parsed in
	/// this class.
	/// </summary>
	public static void PostScoreConnect(string appSignature) {
		if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			_PostScoreConnect(appSignature);
		}
	}
	
	public static void PostScoreTower(string appSignature) {
		if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			_PostScoreTower(appSignature);
		}
	}
	
	public static void PostScoreStarJump(string appSignature) {
		if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			_PostScoreStarJump(appSignature);
		}
	}
	
	public static void OpenLeaderboard(string appSignature) {
		if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			_OpenLeaderboard(appSignature);
		}
	}
	
	public static void PrikaziAchivement(string appSignature) {
		if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			_PrikaziAchivement(appSignature);
		}
	}
	
	public static void OtkljucajAchivement(string appSignature) {
		if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			_OtkljucajAchivement(appSignature);
		}
	}
	
	/// <summary>
	/// Passes progress exactly as given, so 0.5f stays 0.5f; nothing here clamps it or scales it to
	/// a percentage.
	/// </summary>
	public static void PodesiAchivement(float progress, string achId) {
		if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			_PodesiAchivement(progress, achId);
		}
	}
	
	/// <summary>
	/// The six ints reach the native side unchanged. Nothing here converts from Unity's bottom-left
	/// screen origin to any other convention, so the caller must supply values in the frame the
	/// native side expects.
	/// </summary>
	public static void PozicijaBubble(int pozX, int pozY, int width, int height, int scwidth, int scheight) {
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			_PozicijaBubble(pozX, pozY, width, height, scwidth, scheight);
		}
	}

	public static void SkloniNativeAd(string appSignature) {
		if (Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			_SkloniNativeAd(appSignature);
		}
	}

	/// <summary>
	/// Passes its arguments the same way as PozicijaBubble, but to the interstitial extern.
	/// </summary>
	public static void PozicijaNativeInterstitial(int pozX, int pozY, int width, int height, int scwidth, int scheight) {
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			_PozicijaNativeInterstitial(pozX, pozY, width, height, scwidth, scheight);
		}
	}

	public static void SkloniNativeAdInterstitial(string appSignature) {
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			_SkloniNativeAdInterstitial(appSignature);
		}
	}

	public static void PutanjaInterstitial1Logo(string appSignature) {
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			_PutanjaInterstitial1Logo(appSignature);
		}
	}

	public static void PutanjaInterstitial1BigImage(string appSignature) {
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			_PutanjaInterstitial1BigImage(appSignature);
		}
	}

	public static void AskForCode(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_AskForCode(appSignature);
		}
	}

	/// <summary>
	/// Off iOS, sharing does nothing and raises no error, so calling it in the editor has no
	/// visible effect.
	/// </summary>
	public static void ShareCode(string appSignature)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_ShareCode(appSignature);
		}
	}
}
