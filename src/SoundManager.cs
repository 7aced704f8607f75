/*
 * Plays the game's audio from one object that survives scene loads and is reached through the
 * static Instance property. Looping tracks come two ways: MainSound, FreeWarSound, WarAssetSound
 * and DefeatSound put a clip from the sound asset bundle on the first AudioSource found on this
 * object, while the musicMap and musicMenuMapShop methods put a Resources clip on audioMusic. Most
 * other public methods fire a one-shot effect on audioSound after checking ConfigGame.isSoundOn.
 * The zombie attack methods and zbDie1 to zbDie5 each keep a private flag that a delayed Invoke
 * clears, so each of those effects sounds at most once per delayTimeSound window.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour 
{
	/// <summary>
	/// Set by the first instance to run Awake and never assigned anywhere else, so Instance returns
	/// null to any caller that runs before that Awake.
	/// </summary>
	private static SoundManager instance;
	/// <summary>
	/// Both sources are assigned outside this class, since nothing here sets them. The mute toggles
	/// below act only on these fields, while MainSound and its siblings reach their source through
	/// GetComponent instead.
	/// </summary>
	public AudioSource audioMusic, audioSound;
	/// <summary>
	/// Seconds that each gated zombie effect stays blocked after it plays; it is passed as the
	/// Invoke delay. With 0.8, a call at 0.0 s plays, a call at 0.5 s is dropped, and a call at 0.9
	/// s plays again.
	/// </summary>
	float delayTimeSound = 0.8f;
	/// <summary>
	/// Guards for MainSound and FreeWarSound. Each of those methods sets its own flag and clears
	/// the other, and every other track method clears both, so at most one of the two is ever true.
	/// </summary>
	bool isMainSound;
	bool isFreeWarSound;

	/// <summary>
	/// One cooldown flag per gated attack effect: set when the effect plays and cleared by the
	/// matching cE method after delayTimeSound. e9AttackB belongs to bossAttack.
	/// </summary>
	bool e1AttackB;
	bool e2AttackB;
	bool e3AttackB;
	bool e5AttackB;
	bool e6AttackB;
	bool e7AttackB;
	bool e8AttackB;
	bool e9AttackB;

	/// <summary>
	/// Cooldown flags for zbDie1 through zbDie5, cleared in the same way by cDie1 through cDie5.
	/// </summary>
	bool die1B, die2B, die3B, die4B, die5B;

	public static SoundManager Instance 
	{
		get{return instance;}
	}

	void Awake ()
	{
		// A second copy, such as one placed in a scene loaded later, destroys its whole
		// GameObject, so any other components on that object go with it, and the first instance
		// keeps serving calls.
		if (instance != null) 
		{
			Destroy (gameObject);	
		}
		else 
		{
			instance = this;
			// Keeps this object, both AudioSources and any track they are playing alive when a new
			// scene loads, which is also what lets the two track flags outlive scene changes.
			DontDestroyOnLoad(gameObject);
		}
	}

	public void MainSound()
	{
		// With music switched off the method returns before touching the source, its mute state or
		// either flag, so whatever was playing stays exactly as it was.
		if(!ConfigGame.isMusicOn()) return;
		// Unmuting comes before the flag check, so a repeat call while the theme already plays
		// still undoes a mute without restarting the clip.
		GetComponent<AudioSource>().mute = false;
		// The flag keeps scene changes that ask for the main theme again from restarting it. It is
		// cleared only by NotMainSound, FreeWarSound, WarAssetSound and DefeatSound.
		if (isMainSound)
		return;
	
		// GetComponent returns the first AudioSource on this GameObject, and the code does not tie
		// it to audioMusic or audioSound. The clip comes from the bundle held by
		// LoadAssetFromAssetBundle.Instance, and the as cast yields null if the loaded asset is
		// not an AudioClip.
		GetComponent<AudioSource>().clip = LoadAssetFromAssetBundle.Instance.bundleSound.LoadAsset("maintheme") as AudioClip;
		GetComponent<AudioSource>().volume = 1;
		GetComponent<AudioSource>().loop = true;
		GetComponent<AudioSource>().Play ();
		// Example: MainSound, then FreeWarSound, then MainSound again gives three fresh starts,
		// because each call clears the other's flag, while MainSound twice in a row starts the
		// theme only once.
		isFreeWarSound = false;
		isMainSound = true;
	}

	public void NotMainSound()
	{
		// Runs even when music is switched off. Clearing both flags after the stop makes the next
		// MainSound or FreeWarSound call start its track instead of returning early.
		GetComponent<AudioSource>().Stop ();
		isMainSound = false;
		isFreeWarSound = false;
	}

	public void FreeWarSound()
	{
		if(!ConfigGame.isMusicOn()) return;
		GetComponent<AudioSource>().mute = false;
		// Same guard as in MainSound: a repeat call only unmutes, while a call after any other
		// track loads inwar and starts it again from the top.
		if (isFreeWarSound)
		return;
		GetComponent<AudioSource>().clip = LoadAssetFromAssetBundle.Instance.bundleSound.LoadAsset("inwar") as AudioClip;
		GetComponent<AudioSource>().volume = 1;
		GetComponent<AudioSource>().loop = true;
		GetComponent<AudioSource>().Play ();
		isFreeWarSound = true;
		isMainSound = false;
	}

	public void WarAssetSound()
	{
		if(!ConfigGame.isMusicOn()) return;
		GetComponent<AudioSource>().mute = false;
			// There is no guard flag here, so every call reloads prewar and restarts it from the
			// beginning. Clearing both flags afterwards means the next MainSound or FreeWarSound
			// call replaces it rather than being skipped.
			GetComponent<AudioSource>().clip = LoadAssetFromAssetBundle.Instance.bundleSound.LoadAsset("prewar") as AudioClip;
			GetComponent<AudioSource>().volume = 1;
			GetComponent<AudioSource>().loop = true;
			GetComponent<AudioSource>().Play ();
			isFreeWarSound = false;
			isMainSound = false;
	}

	public void DefeatSound()
	{
		if(!ConfigGame.isMusicOn()) return;
		GetComponent<AudioSource>().mute = false;
		GetComponent<AudioSource>().clip = LoadAssetFromAssetBundle.Instance.bundleSound.LoadAsset("defeat") as AudioClip;
		GetComponent<AudioSource>().volume = 1;
		// Unlike the other bundle tracks this one does not loop, so it plays once and the source
		// then stays silent until another track is started.
		GetComponent<AudioSource>().loop = false;
		GetComponent<AudioSource>().Play ();
		isFreeWarSound = false;
		isMainSound = false;
	}

	//tat am thanh hieu ung
	public void stopSound()
	{
		// Mute leaves any clip on audioSound running silently. Every effect method below sets mute
		// back to false whenever ConfigGame.isSoundOn is true, so this lasts only until the next
		// effect is requested.
		audioSound.mute = true;
	}

	//tat am thanh nen
	public void stopMusic()
	{
		// As with stopSound, audioMusic keeps playing while muted, and the next musicMap or
		// musicMenuMapShop call with music on unmutes it again.
		audioMusic.mute = true;
	}
	//mo am thanh hieu ung
	public void resumeSound()
	{
		// Unlike the effect methods, this does not consult ConfigGame.isSoundOn.
		audioSound.mute = false;
	}
	
	//mo am thanh nen
	public void resumeMusic()
	{
		// Unmutes regardless of ConfigGame.isMusicOn, because only the play methods check that
		// setting.
		audioMusic.mute = false;
	}
	
	public void musicMap1()
	{
		// These map and menu tracks load from Resources rather than from the asset bundle, play on
		// audioMusic at 0.7 volume and have no guard flag, so each call restarts the track from
		// the top even if it is already playing.
		if(!ConfigGame.isMusicOn())
		return;
		audioMusic.mute = false;
		// Resources.Load returns null for a path with no asset, and the as cast yields null for a
		// non-clip asset, so a bad path leaves audioMusic holding a null clip.
		audioMusic.clip = Resources.Load ("Sound/Menu + map/1") as AudioClip;
		audioMusic.volume = 0.7f;
		audioMusic.loop = true;
		audioMusic.Play ();
	}
	
	public void musicMap2()
	{
		if(!ConfigGame.isMusicOn())
		return;
		audioMusic.mute = false;
		audioMusic.clip = Resources.Load ("Sound/Menu + map/2") as AudioClip;
		audioMusic.volume = 0.7f;
		audioMusic.loop = true;
		audioMusic.Play ();
	}
	
	public void musicMap3()
	{
		if(!ConfigGame.isMusicOn())
		return;
		audioMusic.mute = false;
		audioMusic.clip = Resources.Load ("Sound/Menu + map/4") as AudioClip;
		audioMusic.volume = 0.7f;
		audioMusic.loop = true;
		audioMusic.Play ();
	}
	
	public void musicMap4()
	{
		if(!ConfigGame.isMusicOn())
		return;
		audioMusic.mute = false;
		audioMusic.clip = Resources.Load ("Sound/Menu + map/3") as AudioClip;
		audioMusic.volume = 0.7f;
		audioMusic.loop = true;
		audioMusic.Play ();
	}

	public void musicMenuMapShop()
	{
		if(!ConfigGame.isMusicOn())
		return;
		audioMusic.mute = false;
		// Same steps as musicMap1 with the menu and shop path. Play on the shared audioMusic
		// source replaces whatever map track it held.
		audioMusic.clip = Resources.Load ("Sound/Menu + map/Main menu + Shop") as AudioClip;
		audioMusic.volume = 0.7f;
		audioMusic.loop = true;
		audioMusic.Play ();
	}

	public void danger()
	{
		// Every effect method follows one pattern: return when ConfigGame.isSoundOn is false,
		// unmute audioSound, load the clip from Resources on every call, and play it with
		// PlayOneShot, which lets overlapping effects on audioSound sound together instead of
		// cutting each other off.
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Gameplay/Danger") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}
	
	public void multikill()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Gameplay/Multikill") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}
	
	public void nhatitem()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Gameplay/Nhatitem") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}
	
	public void startGame()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Gameplay/Start") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void ak47()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		// The gun effects are not rate-limited, so rapid fire plays one overlapping copy per call.
		AudioClip b = Resources.Load ("Sound/Gun/AK-47") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void basicGun()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Gun/Basic gun") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void desertScout()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Gun/Desert Scout") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void flamethrower()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Gun/Flamethrower") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void grenadeLauch()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Gun/Grenade LauncherBan") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void grenadeLauchNo()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Gun/Grenade LauncherNo") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void lazerGun()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Gun/Laser gun") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void gunM249()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Gun/Machine gun M249") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void gunSniperRifle()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Gun/Magnum Sniper Rifle") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void gunM4A1()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Gun/Maverick M4A1 Carbine") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void gunPPSH()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Gun/PPSh-41") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void gunRocket()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Gun/Rocket Ban") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void gunRocketNo()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Gun/Rocket No") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void gunShotGun()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Gun/Shotgun") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void gunP90()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Gun/Submachine gun P90") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void assasinGio()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		// Hero effects come in gio and hit pairs from Sound/Heroes, and like the guns none of them
		// has a cooldown.
		AudioClip b = Resources.Load ("Sound/Heroes/Assassin gio") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void assasinHit()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Heroes/Assassin hit") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void bruceGio()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Heroes/Bruce gio") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void bruceHit()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Heroes/Bruce hit") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void captainGio()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Heroes/Captain America gio") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void captainHit()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Heroes/Captain America hit") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void femaleDie()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		// femaleDie, maleDie and robotDie differ only in their clip path.
		AudioClip b = Resources.Load ("Sound/Heroes/Chet - female") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void maleDie()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Heroes/Chet - male") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void robotDie()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Heroes/Chet - robot") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void dickGio()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Heroes/Dick gio") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void dickHit()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Heroes/Dick hit") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void drakeGio()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Heroes/Drake gio") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void drakeHit()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Heroes/Drake hit") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void ironmanGio()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Heroes/Ironman gio") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void ironmanHit()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Heroes/Ironman hit") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void jokerGio()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Heroes/Joker gio") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void jokerHit()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Heroes/Joker hit") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void mayGio()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Heroes/May gio") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void mayHit()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Heroes/May hit") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void minionGio()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Heroes/Minion gio") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void minionHit()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Heroes/Minion hit") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void roboAvenGio()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Heroes/Robo Avenger gio") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void roboAvenHit()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Heroes/Robo Avenger hit") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void stormGio()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Heroes/Stormtrooper gio") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void stormHit()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Heroes/Stormtrooper hit") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void terminatorGio()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Heroes/Terminator gio") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void terminatorHit()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Heroes/Terminator hit") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void thorGio()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Heroes/Thor gio") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void thorHit()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Heroes/Thor hit") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void ultronGio()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Heroes/Ultron gio") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void untronHit()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Heroes/Ultron hit") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void mechaMovingLeft()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Mecha/Moving Left") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void mechaMovingRight()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Mecha/Moving Right") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void soundBtnClick()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		// The button click uses audioSound, so it obeys the sound setting and stopSound rather
		// than the music ones.
		AudioClip b = Resources.Load ("Sound/Menu + map/Button") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void resultLose()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		// resultLose and resultWin are one-shots on audioSound, separate from the looping or
		// single bundle tracks on the GetComponent source.
		AudioClip b = Resources.Load ("Sound/Result/Lose") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void resultWin()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Result/Win") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	//////////////zombie\\\\\\\\\\\\\\\\\\\\\\\\\\\

	public void e1Attack()
	{
		// The cooldown check comes first, so a blocked call returns even when sound is on. The
		// flag is set only after a clip actually plays, so a call made while sound is off leaves
		// no cooldown, and the next call with sound on plays at once.
		if(e1AttackB)
		return;
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Zombies/1 attack") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
		e1AttackB = true;	
		// Invoke finds cE1Attack by this name string, and renaming the method without changing the
		// string would leave e1AttackB true for good and silence e1Attack. The delay runs on
		// scaled game time, so while Time.timeScale is 0 the effect stays blocked. Each gate is
		// separate, so e1Attack and e2Attack can still play together.
		Invoke ("cE1Attack", delayTimeSound);
	}
	
	void cE1Attack()
	{
		// Reached only through the delayed Invoke in e1Attack, and the other cE methods work the
		// same way for their own flags.
		e1AttackB = false;
	}

	public void e2Attack()
	{
		if(e2AttackB)
		return;
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Zombies/2 attack") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
		e2AttackB = true;
		Invoke ("cE2Attack", delayTimeSound);
	}

	void cE2Attack()
	{
		e2AttackB = false;
	}

	public void e2HitBlock()
	{
		// e2HitBlock, e3_7running and e4die have no cooldown flag, so each call plays, however
		// close together the calls come.
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Zombies/2 hitBlock") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void e3_7running()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Zombies/3 + 7 running") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void e3attack()
	{
		if(e3AttackB)
		return;
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Zombies/3 attack") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
		e3AttackB = true;
		Invoke ("cE3Attack", delayTimeSound);
	}

	void cE3Attack()
	{
		e3AttackB = false;
	}

	public void e4die()
	{
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Zombies/4 die") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void e5attack()
	{
		if(e5AttackB)
		return;
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Zombies/5 attack") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
		e5AttackB = true;
		Invoke ("cE5Attack", delayTimeSound);
	}

	void cE5Attack()
	{
		e5AttackB = false;
	}

	public void e6attack()
	{
		if(e6AttackB)
		return;
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Zombies/6 attack") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
		e6AttackB = true;
		Invoke ("cE6Attack", delayTimeSound);
	}

	void cE6Attack()
	{
		e6AttackB = false;
	}

	public void e7attack()
	{
		if(e7AttackB)
		return;
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Zombies/7 attack") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
		e7AttackB = true;
		Invoke ("cE7Attack", delayTimeSound);
	}

	void cE7Attack()
	{
		e7AttackB = false;
	}

	public void e8attack()
	{
		if(e8AttackB)
		return;
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Zombies/8 attack") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
		e8AttackB = true;
		Invoke ("cE8Attack", delayTimeSound);
	}

	void cE8Attack()
	{
		e8AttackB = false;
	}

	public void bossAttack()
	{
		// bossAttack pairs with the e9AttackB flag and cE9Attack but otherwise keeps the same
		// cooldown as e1Attack.
		if(e9AttackB)
		return;
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Zombies/Boss attack") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
		e9AttackB = true;
		Invoke ("cE9Attack", delayTimeSound);
	}

	void cE9Attack()
	{
		e9AttackB = false;
	}

	public void zbDie1()
	{
		// Each zbDie method has its own flag, so zbDie1 and zbDie2 called together both play,
		// while two zbDie1 calls within delayTimeSound give only one sound.
		if(die1B)
		return;
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Zombies/zombie die 1") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
		die1B = true;
		Invoke ("cDie1", delayTimeSound);
	}

	void cDie1()
	{
		die1B = false;
	}

	public void zbDie2()
	{
		if(die2B)
		return;
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Zombies/zombie die 2") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
		die2B = true;
		Invoke ("cDie2", delayTimeSound);
	}

	void cDie2()
	{
		die2B = false;
	}

	public void zbDie3()
	{
		if(die3B)
		return;
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Zombies/zombie die 3") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
		die3B = true;
		Invoke ("cDie3", delayTimeSound);
	}

	void cDie3()
	{
		die3B = false;
	}

	public void zbDie4()
	{
		if(die4B)
		return;
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Zombies/zombie die 4") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
		die4B = true;
		Invoke ("cDie4", delayTimeSound);
	}

	void cDie4()
	{
		die4B = false;
	}

	public void zbDie5()
	{
		if(die5B)
		return;
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Zombies/zombie die 5") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
		die5B = true;
		Invoke ("cDie5", delayTimeSound);
	}

	void cDie5()
	{
		die5B = false;
	}

	public void clickBtnItem(){
		// Loads a clip from the same folder as the map tracks, but plays it as a one-shot on
		// audioSound gated by the sound setting rather than the music one.
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Menu + map/Menu + map") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void keyboardSound(){
		if(!ConfigGame.isSoundOn())
		return;
		audioSound.mute = false;
		// keyboardSound and cellPhone are ungated one-shots that load their clips from
		// Sound/Pearl.
		AudioClip b = Resources.Load ("Sound/Pearl/keyboard") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}

	public void cellPhone(){
		if(!ConfigGame.isSoundOn())
			return;
		audioSound.mute = false;
		AudioClip b = Resources.Load ("Sound/Pearl/cell_phone") as AudioClip;
		audioSound.volume = 1;
		audioSound.PlayOneShot(b);
	}
}
