namespace ClientDataCore
{
    /// <summary>
    /// The user's answer to a question, with whether to remember it.
    /// </summary>
    public class UserChoiceInfo
    {
    }
}
