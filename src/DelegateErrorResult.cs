public delegate void DelegateErrorResult(ErrorResult _result);
