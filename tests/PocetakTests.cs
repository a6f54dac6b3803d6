using UnityEngine;
using Xunit;

/// The start: scene 0 as the host builds it, the loader, the between-scene loader, and the scene it leads to.
public class PocetakTests : IgraTest
{
	[Fact]
	public void PrviPaDrugiStart()
	{
		Assert.Equal(5, Pocetak.Pokreni(folder));
		Assert.Equal(1, PlayerPrefs.GetInt("Sesija"));
		Assert.Equal(1, PlayerPrefs.GetInt("TrenutniLevel"));
		Assert.Equal(3000, PlayerPrefs.GetInt("brojKoina"));
		Assert.Equal(150, PlayerPrefs.GetInt("brojDijamanata"));
		Assert.Equal("ne", PlayerPrefs.GetString("OstavljenDaSpava"));
		Assert.Equal("Engleski", PlayerPrefs.GetString("jezik"));
		Assert.Contains(AndroidNative.Calls, c => c.Name == "PokrenutUnityZaPaljenjeIgre");
		Assert.True(Time.time >= 3f);
		Assert.False(CheckExternalApps._instanca.ifAppInstalled(CheckExternalApps.appList.LadyDog));  // what an end screen asks
		NemaIzuzetaka();

		ResetStatics();
		Assert.Equal(2, Pocetak.Pokreni(folder));
		Assert.Equal(2, PlayerPrefs.GetInt("Sesija"));
		Assert.Equal(3000, PlayerPrefs.GetInt("brojKoina"));
	}
}
