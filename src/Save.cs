/*
 * Keeps a static high-score list and stores it in PlayerPrefs as XML under the key HighScores.
 * SaveScore appends two test entries before serialising, and LoadScore replaces the list with the
 * stored one.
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
		
		// Each call adds both entries again, so the saved list grows by two with every save.
		gameScore.Add(new GameScore { score = 1, name = "Prueba", });
		gameScore.Add(new GameScore { score = 2, name = "Otro", });
		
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
		   
		   Debug.Log(gameScore[1].name);
		}
	}
}
