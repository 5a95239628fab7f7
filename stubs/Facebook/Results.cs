// Stand-in for the Facebook SDK for Unity 7.x (Facebook.Unity result types and AccessToken): results carry only "cancelled" or an error, never a token.
using System.Collections.Generic;

namespace Facebook.Unity
{
    public interface IResult
    {
        string Error { get; }

        IDictionary<string, object> ResultDictionary { get; }

        string RawResult { get; }

        bool Cancelled { get; }
    }

    public interface ILoginResult : IResult
    {
        AccessToken AccessToken { get; }
    }

    public interface IGraphResult : IResult { }

    public interface IAppRequestResult : IResult { }

    public interface IAppInviteResult : IResult { }

    public interface IPayResult : IResult { }

    internal sealed class FacebookResult : ILoginResult, IGraphResult, IAppRequestResult, IAppInviteResult, IPayResult
    {
        private FacebookResult(bool cancelled, string error)
        {
            Cancelled = cancelled;
            Error = error;
            RawResult = cancelled ? "{\"cancelled\":true}" : null;
        }

        public string Error { get; }

        public IDictionary<string, object> ResultDictionary => null;

        public string RawResult { get; }

        public bool Cancelled { get; }

        public AccessToken AccessToken => null;

        public static FacebookResult Cancel() => new FacebookResult(true, null);

        public static FacebookResult Fail() => new FacebookResult(false, "Facebook is not available on this device");
    }

    public class AccessToken
    {
        public static AccessToken CurrentAccessToken => null;

        public string TokenString { get; private set; }

        public string UserId { get; private set; }

        public IEnumerable<string> Permissions { get; private set; }
    }
}
