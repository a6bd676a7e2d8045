/*
 * Declares one permission, CanAccess, in the "Content Management" permission group, each carrying
 * its description through an attribute.
 */
using ZenlaNia.Core.Permissions;

namespace ZenlaNia.Core.ContentManagement.Shared
{
    [PermissionGroup("Content Management")]
    public enum ContentManagementPermission
    {
        [Permission("Has general access to the content management interface")]
        CanAccess
    }
}
