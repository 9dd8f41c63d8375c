/// <summary>
/// Event name broadcast through Messenger when the scenario reaches its end.
/// </summary>
public static class ScenarioStages
{
	public static class Stage_End
	{
		public const string EventName = "ScenarioStages.Stage_End";
	}
}
