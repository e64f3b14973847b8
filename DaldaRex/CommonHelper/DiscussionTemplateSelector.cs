/*
 * Supplies the list cell template for discussion messages. The constructor builds one
 * DiscussionViewCell template and reads the sign-in details, and OnSelectTemplate gives that same
 * template to every MessageModel item and null to any other item. Errors in either step go to
 * Utility.GlobalError.
 */
using System;
using DaldaRex.Models;
using DaldaRex.Repository;
using DaldaRex.Views.Cells;
using Xamarin.Forms;


namespace DaldaRex.CommonHelper
{
    class DiscussionTemplateSelector : DataTemplateSelector
    {
        DataTemplate discussionDataTemplate;
        SignInUser signInfo;
        ISignInRepository signInRepository;
        public DiscussionTemplateSelector()
        {
            try
            {
                discussionDataTemplate = new DataTemplate(typeof(DiscussionViewCell));             
                signInRepository = new SignInRepository();
                signInfo = signInRepository.GetSignInDetail();
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            try
            {
                if (!(item is MessageModel discussionMessage))
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
            // Reached both for MessageModel items and after a caught exception; if the constructor
            // failed, the template returned here is still null.
            return discussionDataTemplate;
        }
    }
}
