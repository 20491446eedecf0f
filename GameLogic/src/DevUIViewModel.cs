/*
 * Empty view model that lets DevUIView be shown and hidden by type through the UI service.
 */
using SimpleGameCore.Runtime.Services.UI.UIViewModels;

public class DevUIViewModel : BaseUIViewModel
{
}
