using UnityEngine;
using System.Collections.Generic;

using System.Xml.Serialization;


/// Object for containing the highscores for serialization into an XML-file.
[XmlRoot("ScoreCollection")]
public class ScoreContainer
{
	/// <summary>
	/// The element names set here must stay the same so that score files already written can still
	/// be read.
	/// </summary>
	[XmlArray("Scores"), XmlArrayItem("Score")]
	public List<Score> scores;
}
