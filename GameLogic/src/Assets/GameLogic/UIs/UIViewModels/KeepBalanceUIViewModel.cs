/*
 * Carries no data; it lets the keep-balance view be shown and hidden by type.
 */
using SimpleGameCore.Runtime.Services.UI.UIViewModels;

namespace Assets.GameLogic.UIs.UIViewModels
{
    public class KeepBalanceUIViewModel : BaseUIViewModel
    {
        
    }
}
