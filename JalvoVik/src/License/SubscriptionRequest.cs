namespace JalvoVik.License
{
    /// <summary>
    /// One entry of the subscription request body. No caller in the project sets any member, so
    /// it holds nothing and is sent as an empty object.
    /// </summary>
    public class SubscriptionRequest
    {
    }
}
