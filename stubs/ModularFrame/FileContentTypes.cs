// Stand-in for the client library's report content types. IpInputConnection to ProductIDPage is
// the contiguous range the IP input report walks.
public enum FileContentTypes
{
    IpInputConnection,
    ProductIDPage,
}
