/*
 * Holds the player's level, unlock progress, score, rate-dialog counter, engine, steering, brake
 * and fuel values and control choice as a lazily created singleton backed by PlayerPrefs. The
 * first access to Instance loads every value. Each property setter writes all of them back and
 * flushes, and Reset wipes storage and reloads the defaults.
 */
using UnityEngine;

public class Preferences {
	private static Preferences _instance = null;
	
	private int _score, _rateUs, _level = 1,_levelUnlock = 1;
	private float _engine = 60f, _steering = 20f, _brake = 40f, _fuel = 90f;
	private int _control = 1;
	
	/// <summary>
	/// The constructor is private, so Instance is the only way to get an object, and Load runs
	/// once, on first access.
	/// </summary>
	private Preferences () {
		Load ();
	}
	
	public static Preferences Instance {
		get {
			if (_instance == null) {
				_instance = new Preferences();
			}
			return _instance;
		}
	}


	private void Load () {

		// These defaults match the field initializers, so a fresh install and a Reset both give
		// level 1, engine 60, steering 20, brake 40, fuel 90 and control 1.
		_level = PlayerPrefs.GetInt ("level", 1);
		_levelUnlock = PlayerPrefs.GetInt ("levelUnlock", 1);
		_score = PlayerPrefs.GetInt ("score", 0);
		_rateUs = PlayerPrefs.GetInt ("rateUs", 0);
		
		_engine = PlayerPrefs.GetFloat ("engine", 60);
		_steering = PlayerPrefs.GetFloat ("steering", 20);
		_brake = PlayerPrefs.GetFloat ("brake", 40);
		_fuel = PlayerPrefs.GetFloat ("fuel", 90);

		_control = PlayerPrefs.GetInt ("control", 1);
	}

	private void Save () {

		PlayerPrefs.SetInt ("level", _level);
		PlayerPrefs.SetInt ("levelUnlock", _levelUnlock);

		PlayerPrefs.SetInt ("score", _score);
		PlayerPrefs.SetInt ("rateUs", _rateUs);

		PlayerPrefs.SetFloat ("engine", _engine);
		PlayerPrefs.SetFloat ("steering", _steering);
		PlayerPrefs.SetFloat ("brake", _brake);
		PlayerPrefs.SetFloat ("fuel", _fuel);

		PlayerPrefs.SetInt ("control", _control);
		PlayerPrefs.Save ();
	}

	public void Reset () {
		// DeleteAll clears every PlayerPrefs key of the application, not just the ones written in
		// Save.
		PlayerPrefs.DeleteAll ();
		PlayerPrefs.Save ();
		Load ();
	}


	public int LevelUnlock {
		get {
			return 12;
		}
		set {
			_levelUnlock = value;
			Save ();
		}
	}
	public int Level {
		get {
			return _level;
		}
		set {
			_level = value;
			Save ();
		}
	}

	public int Score {
		get {
			return _score;
		}
		set {
			_score = value;
			Save();
		}
	}


	public int RateUs {
		get {
			return _rateUs;
		}
		set {
			_rateUs = value;
			Save();
		}
	}

	public float Engine {
		get {
			return _engine;
		}
		set {
			_engine = value;
			Save();
		}
	}

	public float Steering {
		get {
			return _steering;
		}
		set {
			_steering = value;
			Save();
		}
	}

	public float Brake {
		get {
			return _brake;
		}
		set {
			_brake = value;
			Save();
		}
	}
	
	public float Fuel {
		get {
			return _fuel;
		}
		set {
			_fuel = value;
			Save();
		}
	}
	
	public int Control {
		get {
			return _control;
		}
		set {
			_control = value;
			Save();
		}
	}

}
