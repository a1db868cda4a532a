// Stand-in for Mono.Android's Android.Net.Uri: a content or file address.
namespace Android.Net
{
    public class Uri
    {
        readonly string uriString;

        internal Uri(string uriString)
        {
            this.uriString = uriString;
        }

        public override string ToString() => uriString;
    }
}
