/*
 * Common view of an inventory item: its node name, settable scan number, class name and tree icon.
 */
using NetworkAssetManager.General;

namespace NetworkAssetManager.Entity
{
    public interface IEntity
    {
        string    NodeName { get; }
        int       ScanID { get; set; }
        string    ClassName { get; }
        ImageCode Icon { get; }
    }
}
