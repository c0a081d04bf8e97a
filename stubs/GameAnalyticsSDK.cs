// Stand-in for the GameAnalytics SDK: the resource flow types that the game's analytics calls name.
namespace GameAnalyticsSDK
{
	public class GA_Resource
	{
		public enum GAResourceFlowType { GAResourceFlowTypeSource = 1, GAResourceFlowTypeSink = 2 }
	}
}
