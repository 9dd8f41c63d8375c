/// <summary>
/// Shared singleton holding the widget lock flag, the push event name and the parental gate
/// service.
/// </summary>
public class AppState : GlobalSingletonBehaviour<AppState>
{
	public static class EventTypes
	{
		public const string pnsNotification = "mg_pnsNotification";
	}

	public bool lockWidgets;
	public ParentalGateService parentalGateSvc = new ParentalGateService();
}
