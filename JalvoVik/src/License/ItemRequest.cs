namespace JalvoVik.License
{
    /// <summary>
    /// The JSON body of the storage requests. No caller in the project sets any member, so it
    /// holds nothing and is sent as an empty object.
    /// </summary>
    public class ItemRequest
    {
    }
}
