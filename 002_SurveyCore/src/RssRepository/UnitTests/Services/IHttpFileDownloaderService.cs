/*
 * Contract for fetching the content at a URL as a single string.
 */
namespace RssRepository.UnitTests.Services
{
    public interface IHttpFileDownloaderService
    {
        string GetStringFromUrl(string url);
    }
}
