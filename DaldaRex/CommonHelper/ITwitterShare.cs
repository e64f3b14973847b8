/*
 * Contract for sharing text and a Uri through a named package, returning a string result
 * asynchronously.
 */
using System;
using System.Threading.Tasks;

namespace DaldaRex.CommonHelper
{
    public interface ITwitterShare
    {
         Task<string> ShareContentOnSocialSites(string packageName,string spreadText, Uri uri);
    }
}
