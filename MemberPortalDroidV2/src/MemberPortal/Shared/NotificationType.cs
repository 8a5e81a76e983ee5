/*
 * Notification kinds, with Invalid set apart at -1, below Default's zero.
 */
namespace MemberPortal.Shared
{
    public enum NotificationType
    {
        Invalid = -1,
        Default = 0,
        News = 1,
        Videos = 2
    }
}
