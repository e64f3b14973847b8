/*
 * Picks a chat cell for each message. A MessageModel whose User equals the signed-in user's Id
 * gets the outgoing cell, and any other message gets the incoming cell. The sign-in record is read
 * once, in the constructor, so an existing selector keeps the user it saw when it was created.
 */
using Xamarin.Forms;
using DaldaRex.Views.Cells;
using DaldaRex.Models;
using DaldaRex.Repository;

namespace DaldaRex.CommonHelper
{
    class ChatTemplateSelector : DataTemplateSelector
    {
        private DataTemplate incomingDataTemplate;
        private DataTemplate outgoingDataTemplate;
        private ISignInRepository _signInRepository;
        private SignInUser signInfo;

        public ChatTemplateSelector()
        {
            outgoingDataTemplate = new DataTemplate(typeof(OutgoingViewCell));
            incomingDataTemplate = new DataTemplate(typeof(IncomingViewCell));
            _signInRepository = new SignInRepository();
            signInfo = _signInRepository.GetSignInDetail();
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if(!(item is MessageModel messageVm))
            {
                // Items that are not MessageModel get no template.
                return null;
            }

            return messageVm.User == signInfo.Id ? outgoingDataTemplate : incomingDataTemplate;
    }

    }
}
