using System.Xml.Serialization;

/// <summary>
/// This class is used to store user's changeable
/// settings for the game. Again, these are usually
/// available from the main menu or the in-game menu.
/// </summary>
[XmlRoot("Settings")]
public class SettingsContainer {

	/// <summary>
	/// Public fields are what XmlSerializer writes, each as an element named after the field inside
	/// the Settings root.
	/// </summary>
	public string PlayerName = string.Empty; //player's name
	public float MouseSensitivity = 0.7f; //mouse sensitivity
	public float SoundVolume = 0.7f; //general sound volume

}
