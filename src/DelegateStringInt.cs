public delegate void DelegateStringInt(string _str, int _value);
