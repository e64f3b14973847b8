using System;
using System.Threading.Tasks;

namespace DaldaRex.CommonHelper
{
    public interface ITwitterShare
    {
         Task<string> ShareContentOnSocialSites(string SetPackages,string spreadText, Uri uri);
    }
}
