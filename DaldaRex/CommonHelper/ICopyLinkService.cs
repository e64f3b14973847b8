/*
 * Contract with one method that copies the given text as a link.
 */
namespace DaldaRex.CommonHelper
{
    public interface ICopyLinkService
    {
        void CopyToLink(string text);
    }
}
