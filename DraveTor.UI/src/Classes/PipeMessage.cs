namespace DraveTor.UI.Classes
{
    /// <summary>
    /// A message received over the application's pipe, carried by PipeMessageEventArgs.
    /// </summary>
    public class PipeMessage
    {
    }
}
