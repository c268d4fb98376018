/*
 * Holds the notification key string that announces a changed cluster list.
 */
namespace Lorvenor.Comfort.Messages
{
    public static class Messages
    {
        public static string ClusterListChanged => "cluster_list_changed";
    }
}
