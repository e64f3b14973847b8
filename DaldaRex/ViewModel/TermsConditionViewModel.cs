/*
 * BackCommand pops the current modal page off the main page's navigation stack. Any exception from
 * that pop goes to Utility.GlobalError instead of escaping the async lambda.
 */
using System;
using DaldaRex.CommonHelper;
using Xamarin.Forms;

namespace DaldaRex.ViewModel
{
    /// <summary>
    /// Backs TermsConditionView: BACK closes the modal page.
    /// </summary>
    public class TermsConditionViewModel
    {
        public Command BackCommand { get; } = new Command(async () =>
        {
            try
            {
                await Application.Current.MainPage.Navigation.PopModalAsync();
            }
            catch (Exception ex)
            {
                Utility.GlobalError(ex);
            }
        });
    }
}
