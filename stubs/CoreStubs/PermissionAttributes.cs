// Stand-in for the maker's ZenlaNia.Core.Permissions assembly: the attributes that name a
// permission group and its permissions, keeping their text so a host can list them.
namespace ZenlaNia.Core.Permissions
{
    [AttributeUsage(AttributeTargets.Enum)]
    public class PermissionGroupAttribute : Attribute
    {
        public PermissionGroupAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class PermissionAttribute : Attribute
    {
        public PermissionAttribute(string description)
        {
            Description = description;
        }

        public string Description { get; }
    }
}
