using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Saves the current room's number and exit value to an XML file beside the game data.
/// </summary>
public class RoomManagement : MonoBehaviour
{
	//Must be attached to ROOM!
	
	//Buttons
	private Rect _Save;
	private Rect _Load;
	private Rect _SaveMSG;
	private Rect _LoadMSG;
	
	//Bools
	private bool _ShouldSave;
	private bool _ShouldLoad;
	private bool _SwitchSave;
	private bool _SwitchLoad;
	
	private string _FileLocation;
	private string _FileName;

	public GameObject _Player;

	private UserData myData;
	private string _PlayerName;
	private string _data;

	private Room ActualRoom;
	void Start()
	{
		_FileLocation = Application.dataPath;
		_FileName = "SaveRoom.xml";
		// Set here but never written into the saved data.
		_PlayerName = "Joe Schmoe";

		// Needs a Room component on the same object, otherwise SaveRoom fails.
		ActualRoom = GetComponent<Room>();
		
		myData = new UserData();
	}

	public void SaveRoom()
	{
		// DemoData is a struct held in a field, so its members can be assigned in place.
		myData._iUser.RoomNumber = ActualRoom.m_RoomNumber;
		myData._iUser.m_entree_sortie = ActualRoom.m_entree_sortie;
		//Insert Data To Serialize
		_data = SerializeObject(myData);
		
		//Create the xml file
		CreateXML();
		Debug.Log("je sauvegarde cette salle");
		Debug.Log(_data);
	}

	/// <summary>
	/// Throws if the file is absent, since LoadXML opens it without checking.
	/// </summary>
	private void LoadRoom()
	{
		//Grabs the xml file
		LoadXML();
		
		//makes sure theres something in the file
		if (_data.ToString() != string.Empty)
		{
			//Turns a Serialized file into an object
			myData = (UserData)DeserializeObject(_data);
		}
	}
	
	//Converts utf8 or unicode to string
	private string UTF8ByteArrayToString( byte[] characters)
	{
		var encoding = new UTF8Encoding();
		string constructedString = encoding.GetString(characters);
		return constructedString;
	}
	
	//Converts string to utf8 (standard 8 bits) or unicode (32 bits
	private byte[] StringToUTF8ByteArray(string pXmlString)
	{
		var encoding = new UTF8Encoding();
		byte[] byteArray = encoding.GetBytes(pXmlString);
		return byteArray;
	}
	
	//Convert and Object to a Serialized Xml Format
	private string SerializeObject(object pObject) 
	{
		string xmlizedString = null;
		var memoryStream = new MemoryStream();
		// The serializer is built for UserData, so any other object passed in fails to serialize.
		var xs = new XmlSerializer(typeof(UserData));
		var xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);

		xs.Serialize(xmlTextWriter, pObject);
		// The writer's base stream is the same MemoryStream, so this reads back what was just
		// written.
		memoryStream = (MemoryStream) xmlTextWriter.BaseStream;
		xmlizedString = UTF8ByteArrayToString(memoryStream.ToArray());
		return xmlizedString;
	}

	//Takes a Serialized Xml object and makes it back into a Object
	private object DeserializeObject(string pXmlizedString)
	{
		var xs = new XmlSerializer(typeof(UserData));
		var memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
		var xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
		var settings = new XmlReaderSettings();
		// DTDs are refused and no external resolver is used, so the file cannot pull in outside
		// entities.
		settings.DtdProcessing = DtdProcessing.Prohibit;
		settings.XmlResolver = null;
		var xmlReader = XmlReader.Create(memoryStream, settings);
		return xs.Deserialize(xmlReader);
	}
	
	private void CreateXML()
	{
		
		StreamWriter writer;
		
		//Pick the file
		FileInfo t = new FileInfo(Path.Combine(_FileLocation, _FileName));
		
		//if it doens't exist make it.
		if(!t.Exists)
		{
			writer = t.CreateText();
		}
		//or overwrite it
		else
		{
			// Deleting first means a shorter save never leaves old trailing text behind.
			t.Delete();
			writer = t.CreateText();
		}
		writer.Write(_data);
		writer.Close();
		Debug.Log("File written.");
		
	}
	
	private void LoadXML()
	{
		//Load the File with a StreamReader
		//For our purposes we just pick the one we saved with
		StreamReader r = File.OpenText(Path.Combine(_FileLocation, _FileName));
		//Read the file to the end and save it as a string
		string _info = r.ReadToEnd();
		r.Close();
		_data = _info;
		Debug.Log("File Read");
	}
}
//Make our DemoData class where we would store all pertainent information to the player.

public class UserData
{
	//Instance of the scructure
	public DemoData _iUser;

	//Our structure
	public struct DemoData
	{
		//storring a number
		public int RoomNumber;
		/// <summary>
		/// Copied from Room.m_entree_sortie; x, y and z are never filled in by the shown code.
		/// </summary>
		public int m_entree_sortie;
		public float x;
		public float y;
		public float z;
	}
}
