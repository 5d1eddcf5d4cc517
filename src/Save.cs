/*
 * Keeps a static high-score list and stores it in PlayerPrefs as XML under the key HighScores.
 * LoadScore replaces the list with the stored one.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine; 

public class Save  {
	
	[Serializable()]
	public sealed class GameScore {
	    public int score;
		public string name;
	}
	
	public Save () {
	}
	
	public static List<GameScore> gameScore =  new List<GameScore> ();
		
	public static void SaveScore(){
		
		  XmlSerializer serializer = new XmlSerializer (typeof(List<GameScore>));
		  StringWriter writer = new StringWriter ();
		
		 serializer.Serialize(writer, gameScore);
		 PlayerPrefs.SetString ("HighScores", writer.ToString ()); 
	}
	
	public static void LoadScore(){
		
		 string scores = PlayerPrefs.GetString ("HighScores");
		 // When nothing is stored, nothing happens and the list stays as it was.
		 if (!String.IsNullOrEmpty (scores)) {
		  XmlSerializer serializer = new XmlSerializer (typeof(List<GameScore>));
		  XmlReader reader = XmlReader.Create (new StringReader (scores), new XmlReaderSettings ());
		 
		   gameScore =  serializer.Deserialize(reader) as List<GameScore>;
		}
	}
}
