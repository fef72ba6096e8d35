using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests {

	[Fact]
	public void SoundsPlayOnlyWhileTheSettingIsExactlyOn ()
	{
		var sound = new GameObject ("SoundController").AddComponent<SoundManger> ();
		var sources = typeof(SoundManger).GetFields ().Where (f => f.FieldType == typeof(AudioSource)).Select (f => {
			var source = sound.gameObject.AddComponent<AudioSource> ();
			f.SetValue (sound, source);
			return source;
		}).ToList ();

		PlayerPrefs.SetString ("SOUND", "on");
		sound.EngineSound ();
		sound.CoinSound ();
		sound.PlayCheckPointSound ();
		sound.PlayTireLandSound ();
		sound.GameOverSound ();
		sound.StarSound ();
		Assert.DoesNotContain (sources, s => s.isPlaying);

		PlayerPrefs.SetString ("SOUND", "ON");
		sound.CoinSound ();
		sound.PlayCheckPointSound ();
		sound.PlayTireLandSound ();
		sound.EngineSound ();
		sound.GameOverSound ();
		Assert.True (sound.coinSound.isPlaying && sound.checkPointSound.isPlaying && sound.tireLandSound.isPlaying);
		Assert.True (sound.crackSound.isPlaying && sound.crowdSound.isPlaying && sound.hitSound.isPlaying);
		Assert.False (sound.engineSound.isPlaying);
		sound.EngineSound ();
		sound.StarSound ();
		Assert.True (sound.starsSound.isPlaying);
		Assert.False (sound.engineSound.isPlaying);
	}
}
