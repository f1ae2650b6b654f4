/// <summary>
/// HTTP methods passed to the RestClient constructor, numbered from zero.
/// </summary>
public enum HttpVerb
{
    GET = 0,
    POST = 1,
    PUT = 2,
    DELETE = 3
}
