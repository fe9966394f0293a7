namespace ML.Model
{
    /// <summary>
    /// An item of the language list.
    /// </summary>
    public class Item
    {
    }
}
