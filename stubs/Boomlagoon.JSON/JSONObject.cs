// Stand-in for Boomlagoon.JSON (the original single-file JSON library): same API and quirks (strings kept raw, numbers as doubles, Parse returns null on bad input).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Boomlagoon.JSON
{
    public enum JSONValueType
    {
        String,
        Number,
        Object,
        Array,
        Boolean,
        Null
    }

    public class JSONValue
    {
        public JSONValue(JSONValueType type) { Type = type; }
        public JSONValue(string str) { Type = JSONValueType.String; Str = str; }
        public JSONValue(double number) { Type = JSONValueType.Number; Number = number; }
        public JSONValue(JSONObject obj)
        {
            if (obj == null) { Type = JSONValueType.Null; }
            else { Type = JSONValueType.Object; Obj = obj; }
        }
        public JSONValue(JSONArray array) { Type = JSONValueType.Array; Array = array; }
        public JSONValue(bool boolean) { Type = JSONValueType.Boolean; Boolean = boolean; }
        public JSONValue(JSONValue value)
        {
            Type = value.Type;
            switch (Type)
            {
                case JSONValueType.String: Str = value.Str; break;
                case JSONValueType.Number: Number = value.Number; break;
                case JSONValueType.Boolean: Boolean = value.Boolean; break;
                case JSONValueType.Object: if (value.Obj != null) Obj = new JSONObject(value.Obj); break;
                case JSONValueType.Array: Array = new JSONArray(value.Array); break;
            }
        }

        public JSONValueType Type { get; private set; }
        public string Str { get; set; }
        public double Number { get; set; }
        public JSONObject Obj { get; set; }
        public JSONArray Array { get; set; }
        public bool Boolean { get; set; }
        public JSONValue Parent { get; set; }

        public static implicit operator JSONValue(string str) { return new JSONValue(str); }
        public static implicit operator JSONValue(double number) { return new JSONValue(number); }
        public static implicit operator JSONValue(JSONObject obj) { return new JSONValue(obj); }
        public static implicit operator JSONValue(JSONArray array) { return new JSONValue(array); }
        public static implicit operator JSONValue(bool boolean) { return new JSONValue(boolean); }

        public override string ToString()
        {
            switch (Type)
            {
                case JSONValueType.Object: return Obj.ToString();
                case JSONValueType.Array: return Array.ToString();
                case JSONValueType.Boolean: return Boolean ? "true" : "false";
                case JSONValueType.Number: return Number.ToString();
                case JSONValueType.String: return "\"" + Str + "\"";
                default: return "null";
            }
        }
    }

    public class JSONArray : IEnumerable<JSONValue>
    {
        private readonly List<JSONValue> values = new List<JSONValue>();

        public JSONArray() { }
        public JSONArray(JSONArray array)
        {
            foreach (var v in array.values) values.Add(new JSONValue(v));
        }

        public void Add(JSONValue value) { values.Add(value); }

        public JSONValue this[int index]
        {
            get { return values[index]; }
            set { values[index] = value; }
        }

        public int Length { get { return values.Count; } }

        public void Remove(int index)
        {
            if (index >= 0 && index < values.Count) values.RemoveAt(index);
            else JSONObject.LogError("index out of range: " + index + " (Expected 0 <= index < " + values.Count + ")");
        }

        public void Clear() { values.Clear(); }

        public static JSONArray operator +(JSONArray lhs, JSONArray rhs)
        {
            var result = new JSONArray(lhs);
            foreach (var v in rhs.values) result.Add(v);
            return result;
        }

        public override string ToString()
        {
            var sb = new StringBuilder("[");
            for (int i = 0; i < values.Count; i++)
            {
                if (i > 0) sb.Append(',');
                sb.Append(values[i].ToString());
            }
            return sb.Append(']').ToString();
        }

        public static JSONArray Parse(string jsonString)
        {
            var tempObject = JSONObject.Parse("{ \"array\" :" + jsonString + '}');
            return tempObject == null ? null : tempObject.GetValue("array").Array;
        }

        public IEnumerator<JSONValue> GetEnumerator() { return values.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return values.GetEnumerator(); }
    }

    public class JSONObject : IEnumerable<KeyValuePair<string, JSONValue>>
    {
        private readonly IDictionary<string, JSONValue> values = new Dictionary<string, JSONValue>();

        public JSONObject() { }
        public JSONObject(JSONObject other)
        {
            foreach (var pair in other.values) values[pair.Key] = new JSONValue(pair.Value);
        }

        public bool ContainsKey(string key) { return values.ContainsKey(key); }

        public JSONValue GetValue(string key)
        {
            JSONValue value;
            values.TryGetValue(key, out value);
            return value;
        }

        public string GetString(string key)
        {
            var value = GetValue(key);
            if (value == null) { LogError(key + "(string) == null"); return string.Empty; }
            return value.Str;
        }

        public double GetNumber(string key)
        {
            var value = GetValue(key);
            if (value == null) { LogError(key + " == null"); return double.NaN; }
            return value.Number;
        }

        public JSONObject GetObject(string key)
        {
            var value = GetValue(key);
            if (value == null) { LogError(key + " == null"); return null; }
            return value.Obj;
        }

        public bool GetBoolean(string key)
        {
            var value = GetValue(key);
            if (value == null) { LogError(key + " == null"); return false; }
            return value.Boolean;
        }

        public JSONArray GetArray(string key)
        {
            var value = GetValue(key);
            if (value == null) { LogError(key + " == null"); return null; }
            return value.Array;
        }

        public JSONValue this[string key]
        {
            get { return GetValue(key); }
            set { values[key] = value; }
        }

        public void Add(string key, JSONValue value) { values[key] = value; }
        public void Add(KeyValuePair<string, JSONValue> pair) { values[pair.Key] = pair.Value; }

        public void Remove(string key)
        {
            if (values.ContainsKey(key)) values.Remove(key);
        }

        public void Clear() { values.Clear(); }

        public override string ToString()
        {
            var sb = new StringBuilder("{");
            bool first = true;
            foreach (var pair in values)
            {
                if (!first) sb.Append(',');
                first = false;
                sb.Append('"').Append(pair.Key).Append("\":").Append(pair.Value.ToString());
            }
            return sb.Append('}').ToString();
        }

        public IEnumerator<KeyValuePair<string, JSONValue>> GetEnumerator() { return values.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return values.GetEnumerator(); }

        internal static void LogError(string message) { Console.Error.WriteLine("JSON: " + message); }

        /// Parses an object; null (and an error line) on bad input or when the root isn't an object.
        public static JSONObject Parse(string jsonString)
        {
            if (string.IsNullOrEmpty(jsonString)) return null;
            int i = 0;
            SkipWhitespace(jsonString, ref i);
            if (i >= jsonString.Length || jsonString[i] != '{') { LogError("parse failed: expected '{' at 0"); return null; }
            var value = ParseValue(jsonString, ref i, null);
            if (value == null) return null;
            SkipWhitespace(jsonString, ref i);
            if (i != jsonString.Length) { LogError("parse failed: trailing text at " + i); return null; }
            return value.Obj;
        }

        private static void SkipWhitespace(string s, ref int i)
        {
            while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
        }

        private static JSONValue ParseValue(string s, ref int i, JSONValue parent)
        {
            SkipWhitespace(s, ref i);
            if (i >= s.Length) { LogError("parse failed: unexpected end"); return null; }
            JSONValue result;
            char c = s[i];
            if (c == '{')
            {
                i++;
                var obj = new JSONObject();
                result = new JSONValue(obj) { Parent = parent };
                SkipWhitespace(s, ref i);
                if (i < s.Length && s[i] == '}') { i++; return result; }
                while (true)
                {
                    SkipWhitespace(s, ref i);
                    string key = ParseString(s, ref i);
                    if (key == null) return null;
                    SkipWhitespace(s, ref i);
                    if (i >= s.Length || s[i] != ':') { LogError("parse failed: expected ':' at " + i); return null; }
                    i++;
                    var v = ParseValue(s, ref i, result);
                    if (v == null) return null;
                    obj.values[key] = v;
                    SkipWhitespace(s, ref i);
                    if (i < s.Length && s[i] == ',') { i++; continue; }
                    if (i < s.Length && s[i] == '}') { i++; return result; }
                    LogError("parse failed: expected ',' or '}' at " + i);
                    return null;
                }
            }
            if (c == '[')
            {
                i++;
                var array = new JSONArray();
                result = new JSONValue(array) { Parent = parent };
                SkipWhitespace(s, ref i);
                if (i < s.Length && s[i] == ']') { i++; return result; }
                while (true)
                {
                    var v = ParseValue(s, ref i, result);
                    if (v == null) return null;
                    array.Add(v);
                    SkipWhitespace(s, ref i);
                    if (i < s.Length && s[i] == ',') { i++; continue; }
                    if (i < s.Length && s[i] == ']') { i++; return result; }
                    LogError("parse failed: expected ',' or ']' at " + i);
                    return null;
                }
            }
            if (c == '"')
            {
                string str = ParseString(s, ref i);
                return str == null ? null : new JSONValue(str) { Parent = parent };
            }
            if (string.CompareOrdinal(s, i, "true", 0, 4) == 0) { i += 4; return new JSONValue(true) { Parent = parent }; }
            if (string.CompareOrdinal(s, i, "false", 0, 5) == 0) { i += 5; return new JSONValue(false) { Parent = parent }; }
            if (string.CompareOrdinal(s, i, "null", 0, 4) == 0) { i += 4; return new JSONValue(JSONValueType.Null) { Parent = parent }; }
            int start = i;
            while (i < s.Length && "+-0123456789.eE".IndexOf(s[i]) >= 0) i++;
            double number;
            if (i > start && double.TryParse(s.Substring(start, i - start), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return new JSONValue(number) { Parent = parent };
            }
            LogError("parse failed: unexpected character at " + start);
            return null;
        }

        // The text between the quotes, kept as written (escapes are not decoded).
        private static string ParseString(string s, ref int i)
        {
            if (i >= s.Length || s[i] != '"') { LogError("parse failed: expected '\"' at " + i); return null; }
            int end = i + 1;
            while (end < s.Length && s[end] != '"')
            {
                if (s[end] == '\\') end++;
                end++;
            }
            if (end >= s.Length) { LogError("parse failed: unterminated string at " + i); return null; }
            string result = s.Substring(i + 1, end - i - 1);
            i = end + 1;
            return result;
        }
    }
}
