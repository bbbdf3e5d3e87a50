// Stand-in for an analytics service SDK: the progression statuses the game reports.
namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus { Undefined, Start, Complete, Fail }
}
