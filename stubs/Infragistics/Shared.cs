// A small working replacement for the Infragistics Windows Forms controls, written from the program's callers:
// Infragistics.Shared, the base of the settings objects the designer code casts to.
namespace Infragistics.Shared
{
    /// <summary>Base of the settings objects; ForceApplyResources names the sub-objects the designer's resources fill.</summary>
    public class SubObjectBase
    {
        public string ForceApplyResources { get; set; }
    }

    /// <summary>A settings object found by its key in its collection.</summary>
    public class KeyedSubObjectBase : SubObjectBase
    {
        public virtual string Key { get; set; }
    }
}
