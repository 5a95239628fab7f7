// Callbacks shared by the screens and managers.
public delegate void DelegateDefault();
public delegate void DelegateInt(int _value);
public delegate void DelegateBool(bool _value);
public delegate void DelegateString(string _value);
public delegate void DelegateCallback<T>(T _value);
