namespace Survey.Pages
{
    /// <summary>
    /// Page5 names Page2 only in a using static line; the first commit holds no Page2, so it is empty.
    /// </summary>
    public class Page2
    {
    }
}
