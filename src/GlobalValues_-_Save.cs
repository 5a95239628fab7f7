/*
 * Serializes an object to an XML file under Application.dataPath using EUC-KR text encoding. The
 * streams and serializer sit in static fields that every call reuses.
 */
using System.IO;
using System.Text;
using UnityEngine;
using System.Xml.Serialization;
using Boomlagoon.JSON;

public static class SaveData
{
    static FileStream fs_ = null;
    static StreamWriter sw_ = null;
    static XmlSerializer serializer_ = null;
    static Encoding encoding_ = Encoding.GetEncoding("euc-kr");
    static string basePath_ = string.Concat(Application.dataPath, "/");

    /// <summary>
    /// The serializer is built for T, so _classData must be a T. FileMode.Create overwrites any
    /// existing file with the same name.
    /// </summary>
    public static void SaveClassToXml<T>(string _saveName, object _classData) where T : class
    {
        fs_ = new FileStream(Values.MakeString(basePath_, _saveName, ".xml"), FileMode.Create, FileAccess.Write);
        sw_ = new StreamWriter(fs_, encoding_);
        serializer_ = new XmlSerializer(typeof(T));

        serializer_.Serialize(sw_, _classData);

        serializer_ = null;
        sw_.Close();
        fs_.Close();
    }

}
