/*
 * Stores game data encrypted in two ways: single values go to PlayerPrefs as Base64 Triple DES
 * text keyed by an MD5 hash of SECRET_KEY, and JSON documents go to files under the persistent
 * data path, encrypted with DES keyed directly by SECRET_KEY. The json object is filled by AddKey
 * and AddArray, written by Save and replaced by Load under fileName; the other records use
 * prefixed copies of that name. Every file access passes through FileLoad and FileSave.
 */
#define NO_DEBUG

using UnityEngine;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Boomlagoon.JSON;
using Revolt3;

public class  EncryptedPlayerPrefs : MonoBehaviour {
	/// <summary>
	/// Rebuilt on each file read or write, so no cipher state carries between calls.
	/// </summary>
	DESCryptoServiceProvider mCryptoProvider;

	public string fileName;

	/// <summary>
	/// Hashed with MD5 for PlayerPrefs values and used as raw ASCII bytes for the file DES key and
	/// IV; DES takes exactly 8 key bytes, so file operations need an 8-character ASCII value.
	/// </summary>
	[SerializeField] string SECRET_KEY = String.Empty;

	JSONObject json = new JSONObject();

	static EncryptedPlayerPrefs s_Instance = null;


	/// <summary>
	/// Searches the scene on first use and caches the result; if none is found it logs, returns
	/// null and searches again on the next access.
	/// </summary>
	public static EncryptedPlayerPrefs Instance {
		get {
			if (s_Instance == null) {
				s_Instance = FindObjectOfType (typeof(EncryptedPlayerPrefs)) as EncryptedPlayerPrefs;
			}
			if (s_Instance == null) {
				Debug.Log ("Error");
			}
			return s_Instance;
		}
	}

	/// <summary>
	/// Empty values are stored as plain empty strings, which GetString returns without decrypting.
	/// Others are Triple DES encrypted in ECB mode with the default PKCS7 padding and Base64
	/// encoded: a 5-byte value pads to one 8-byte block, giving 12 characters, while an 8-byte
	/// value gains a whole padding block, giving 16 bytes and 24 characters.
	/// </summary>
	public void SetString(string key, string value)
	{
		if (value.Length < 1)
		{
			PlayerPrefs.SetString(key, value);
			return;
		}

		MD5 md5 = MD5.Create();
		// MD5 always gives 16 bytes, a valid two-part Triple DES key, so SECRET_KEY may have any
		// length here.
		byte[] key_str = md5.ComputeHash(Encoding.UTF8.GetBytes(SECRET_KEY));
		byte[] source = Encoding.UTF8.GetBytes(value);
		
		TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
		tdes.Key = key_str;
		tdes.Mode = CipherMode.ECB;
		
		ICryptoTransform ict = tdes.CreateEncryptor();
		byte[] bytes  = ict.TransformFinalBlock(source, 0, source.Length);
		string xStr = Convert.ToBase64String(bytes);
		
		PlayerPrefs.SetString(key, xStr);
		
	}
	
	/// <summary>
	/// Reverses SetString with the same MD5 key: Base64 decoding, ECB decryption, then UTF-8
	/// decoding.
	/// </summary>
	public string GetString(string key, string _defaultValue = "")
	{
		MD5 md5 = MD5.Create();
		byte[] keys_str = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(SECRET_KEY));
		
		string xStr = PlayerPrefs.GetString(key,_defaultValue);
		if (xStr.Length < 1) return string.Empty;
		
		byte[] source = Convert.FromBase64String(xStr);
		
		TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();		
		tdes.Key = keys_str;
		tdes.Mode = CipherMode.ECB;
		
		ICryptoTransform ict = tdes.CreateDecryptor();
		
		byte[] bytes = ict.TransformFinalBlock(source, 0, source.Length);
		string key_values = Encoding.UTF8.GetString(bytes);
		
		return key_values;
	}

	public JSONObject JSON {
		get{
			return json;
		}
	}

	public void AddKey(string key, long value)
	{
		json.Add(key, value);
	}

	public void AddKey(string key, int value)
	{
		json.Add(key, value);
	}

	public void AddKey(string key, string value)
	{
		json.Add(key, value);
	}

	public void AddKey(string key, JSONObject value)
	{
		json.Add (key, value);
	}
	public void AddKey(string key, JSONArray value)
	{
		json.Add (key, value);
	}

	public void AddArray(string key, int[] value)
	{
		JSONArray arry = new JSONArray ();
		for (int i = 0; i < value.Length; ++i) {
			arry.Add (value [i]);
		}

		json.Add (key, arry);
	}
	public void AddArray(string key, JSONObject[] value)
	{
		JSONArray arry = new JSONArray ();
		for (int i = 0; i < value.Length; ++i) {
			arry.Add (value [i]);
		}
		
		json.Add (key, arry);
	}

	string ToJson()
	{
		return json.ToString ();
	}

	/// <summary>
	/// On iOS the last path segment is dropped and Documents added, so "/a/b/c" gives
	/// "/a/b/Documents" plus the name; Android only drops it, giving "/a/b" plus the name;
	/// elsewhere the name sits directly under the persistent data path.
	/// </summary>
	string pathForDocumentsFile(string filename)
	{
		if(	Application.platform == RuntimePlatform.IPhonePlayer )
		{
			string path = Application.persistentDataPath;
			path = path.Substring( 0, path.LastIndexOf( '/' ) );
			return Constants.Combine( Constants.Combine( path, "Documents" ), filename);
		}
		else if( Application.platform == RuntimePlatform.Android )
		{
			string path = Application.persistentDataPath;
			path = path.Substring( 0, path.LastIndexOf( '/' ) );
			return Constants.Combine( path, filename);
		}
		else
		{
			string path = Application.persistentDataPath;
			return Constants.Combine( path, filename);
		}
	}

	public bool Save()
	{
		string filePath = pathForDocumentsFile (fileName);
		
		FileSave (filePath, json.ToString());
		return false;
	}
	
	
	/// <summary>
	/// On a missing or unreadable file, returns false and keeps the current json.
	/// </summary>
	public bool Load()
	{
		string filePath = pathForDocumentsFile(fileName);
		
		string result;
		result = FileLoad(filePath);
		
		if (result != null) {
			json = JSONObject.Parse (result);
		}else {
			return false;
		}
		
		return true;
	}

	//! 시나리오 플레이어 데이터 저장.
	public JSONObject LoadScenarioRecord()
	{
		// Null means no scenario file or a failed read; callers get no empty default.
		JSONObject obj = null;
		string filePath = pathForDocumentsFile("Scenario_"+fileName);
		string result;
		result = FileLoad(filePath);
		if (result != null) {
			obj = JSONObject.Parse (result);
		}
		
		return obj;
	}
	
	public void SaveScenarioRecord(JSONObject _json)
	{
		string filePath = pathForDocumentsFile("Scenario_"+fileName);
		
		FileSave (filePath, _json.ToString());
	}

	//! 구매 이력 저장을 위해...
	public JSONArray LoadBuyRecord()
	{
		JSONArray obj = null;
		string filePath = pathForDocumentsFile("Record_"+fileName);
		string result;
		result = FileLoad(filePath);
		
		Debug.Log("LOAD BUY RECORD : "+result);
		if (result != null) {
			obj = JSONArray.Parse (result);
		}
		
		return obj;
	}
	
	public bool SaveBuyRecord(JSONArray jsonBuyRecord)
	{
		string filePath = pathForDocumentsFile("Record_"+fileName);
		FileSave (filePath, jsonBuyRecord.ToString());

		return false;
	}
	
	//! GF365
	public JSONObject LoadGF365Record()
	{
		JSONObject obj = null;
		string filePath = pathForDocumentsFile("GF365_"+fileName);
		string result;
		result = FileLoad(filePath);
		
		Debug.Log("LOAD GF365 RECORD : "+result);
		if (result != null) {
			obj = JSONObject.Parse (result);
		}
		
		return obj;
	}
	
	public bool SaveGF365Record(JSONObject jsonRecord)
	{
		string filePath = pathForDocumentsFile("GF365_"+fileName);
		FileSave (filePath, jsonRecord.ToString());
		
		return false;
	}



	public void SaveLoginData(JSONObject _json)
	{
		// Fixed name, so login data stays in one file whatever fileName holds.
		string filePath = pathForDocumentsFile("Login.dat");
		
		FileSave (filePath, _json.ToString());
	}

	public JSONObject LoadLoginData()
	{
		JSONObject obj = null;
		string filePath = pathForDocumentsFile("Login.dat");
		string result;
		result = FileLoad(filePath);

		if (result != null) {
			obj = JSONObject.Parse (result);
		}
		
		return obj;
	}

	//! Trial Info Data
	public JSONObject LoadTrialData()
	{
		JSONObject obj = null;
		string filePath = pathForDocumentsFile("Trial_"+fileName);
		string result;
		result = FileLoad(filePath);
		
		Debug.Log("LOAD Trial Data : "+result);
		if (result != null) {
			obj = JSONObject.Parse (result);
		}
		
		return obj;
	}
	
	public bool SaveTrialData(JSONObject jsonRecord)
	{
		string filePath = pathForDocumentsFile("Trial_"+fileName);
		FileSave (filePath, jsonRecord.ToString());
		
		return false;
	}



	/// <summary>
	/// Returns null for a missing file, and also when ReadToEnd throws during decryption, since
	/// that exception is only logged; the finally block closes all three streams either way.
	/// </summary>
	string FileLoad(string _fileName)
	{
		if(false == File.Exists(_fileName))
		{
			Debug.Log(string.Format("File({0}) does not exists", _fileName));
			return null;
		}
		// Key and IV are the same SECRET_KEY bytes, matching FileSave; DES defaults to CBC with
		// PKCS7 padding.
		mCryptoProvider = new DESCryptoServiceProvider();
		mCryptoProvider.Key 	= Encoding.ASCII.GetBytes(SECRET_KEY);
		mCryptoProvider.IV 		= Encoding.ASCII.GetBytes(SECRET_KEY);

		FileStream fileStream 			= File.Open(_fileName, FileMode.Open);
		CryptoStream cryptoStream 		= new CryptoStream(fileStream, mCryptoProvider.CreateDecryptor(), CryptoStreamMode.Read);
		StreamReader 	reader 			= new StreamReader(cryptoStream, Encoding.UTF8);
		string _return = null;
		try
		{
			_return = reader.ReadToEnd();
		}
		catch(System.Exception ex)
		{	
			Debug.LogWarning(ex.ToString());
		}
		finally
		{
			reader.Close();
			cryptoStream.Close();
			fileStream.Close();
		}
		Debug.Log("File Load : "+_fileName );
		return _return;
	}

	void FileSave(string _fileName, string _value)
	{
		Debug.Log("File Save : "+_fileName);
		mCryptoProvider = new DESCryptoServiceProvider();
		mCryptoProvider.Key 	= Encoding.ASCII.GetBytes(SECRET_KEY);
		mCryptoProvider.IV 		= Encoding.ASCII.GetBytes(SECRET_KEY);

		// FileMode.Create truncates an existing file, so each save replaces it whole.
		FileStream fileStream 	= File.Open(_fileName, FileMode.Create, FileAccess.Write, FileShare.None);
		CryptoStream cryptoStream 	= new CryptoStream(fileStream, mCryptoProvider.CreateEncryptor(),	CryptoStreamMode.Write);
		StreamWriter writer	 	= new StreamWriter(cryptoStream, Encoding.UTF8);
		writer.Write(_value);
		// Closing the writer first flushes the text and makes the CryptoStream write its final
		// padded block; without it the file ends short and FileLoad cannot decrypt it.
		writer.Close();
		cryptoStream.Close();
		fileStream.Close();
	}
}
