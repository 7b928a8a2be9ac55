/*
 * Sync status: NoNeedToSync (0), NoSync (10) or Synced (20).
 */
namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    public enum StateSync
    {
        NoNeedToSync = 0,
        NoSync = 10,
        Synced = 20
    }
}
