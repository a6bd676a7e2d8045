/*
 * Names three fixed store keys, and each getter returns a constant string equal to its own name.
 */
namespace ZenlaNia.Core.ContentManagement.Shared.Services
{
    public static class Keys
    {
        public static string TraderComponentStore  => @"TraderComponentStore";
        public static string LayoutKey => @"LayoutKey";
        public static string ContentSlotStore => @"ContentSlotStore";
    }
}
