using UnityEngine;

using System.Xml.Serialization;
using System.IO;

/// <summary>
/// Keeps the player settings for the whole run and writes them to an XML file under the data path.
/// </summary>
public class PlayerSettingsRecorder : MonoBehaviour
{

	public bool isDebug = false;
	
	// the target file where we want our xml data to go
	private string settingsFilePath;
	
	// the settings container object for our player settings
	private SettingsContainer settingsContainer;

	public string PlayerName
	{  
		get
		{ 
			// These accessors read the container loaded in Awake; if loading failed they throw on
			// null.
			return settingsContainer.PlayerName;
		}
		
		set
		{ 
			settingsContainer.PlayerName = value;
		}
	}
	
	public float MouseSensitivity
	{  
		get
		{ 
			return settingsContainer.MouseSensitivity;
		}
		
		set
		{ 
			settingsContainer.MouseSensitivity = value;
		}
	}
	
	public float SoundVolume
	{  
		get
		{ 
			return settingsContainer.SoundVolume;
		}
		
		set
		{ 
			settingsContainer.SoundVolume = value;
		}
	}
	
	
	/// <summary>
	/// Saves the settings.
	/// </summary>
	public void SaveSettings()
	{
		
		XmlSerializer serializer = new XmlSerializer(typeof(SettingsContainer));

		// FileMode.Create replaces any file already there, so the old settings are fully
		// overwritten.
		using (System.IO.FileStream file = new System.IO.FileStream(settingsFilePath, System.IO.FileMode.Create))
		{
			serializer.Serialize(file, settingsContainer);
		}


	}
	
	
	/// <summary>
	/// Loads the settings.
	/// </summary>
	public SettingsContainer LoadSettings()
	{
		// pick the type for the root value in the XML as well as the full path for it
		XmlSerializer serializer = new XmlSerializer(typeof(SettingsContainer));

		SettingsContainer loaded;

		// open a filestream to it
		using (System.IO.FileStream file = new System.IO.FileStream(settingsFilePath, System.IO.FileMode.Open))
		{
			// fetch the data out and make it accessible
			loaded = serializer.Deserialize(file) as SettingsContainer;
		}
		
		// return the setting container object
		return loaded;

	}
	
	/// <summary>
	/// Prints the settings.
	/// </summary>
	private void printSettings()
	{
		
		if (settingsContainer == null)
		{
			Debug.Log("Settings container not loaded");	
		}
		else
		{
		
			Debug.Log("player name: " + settingsContainer.PlayerName);
			
			Debug.Log("sensitivity: " + settingsContainer.MouseSensitivity);

			Debug.Log("volume: " + settingsContainer.SoundVolume);
		
		}
		
	}
	
	/// <summary>
	/// If we dont have a settings container object, we load it
	/// from the settings file.
	/// </summary>
	private void RetrieveSettings()
	{
		// if we dont have a valid settings container, gain it
		if (settingsContainer == null)
		{
			if (File.Exists(settingsFilePath))
			{
				settingsContainer = LoadSettings();
			}
			else
			{
				// before the first save there is no settings file: start from the container's defaults
				settingsContainer = new SettingsContainer();
			}
		}
	}

	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake()
	{
	
		// dont destroy this settings keeper object
		DontDestroyOnLoad(gameObject);

	
		// maintain the XML settings file
		settingsFilePath = Application.dataPath + "/settings.xml";

		// if we dont have a container object yet,
		// we want to load one from disk
		RetrieveSettings();
	
		// debug
		if (isDebug == true)
		{
			printSettings();
		}
		
	}

}
