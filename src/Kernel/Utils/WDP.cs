/*
 * Enum that uc_NavItemForm.InitializeForm takes as aMode; WideFormEdit is its one member.
 */
namespace Kernel.Utils
{
    public enum WDP { WideFormEdit }
}
