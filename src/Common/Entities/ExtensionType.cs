/*
 * Defines a byte-backed enum of extension kinds whose Display names differ from the member names.
 * For example, LearningTool shows as Application.
 */
using System.ComponentModel.DataAnnotations;

namespace Alvemex.Platform.RestApi.Sdk.Common.Entities
{
    public enum ExtensionType : byte
    {
        [Display(Name = "Application")]
        LearningTool = 0,
        [Display(Name = "Plug-in")]
        Plugin = 1,
        [Display(Name = "Module")]
        ExtensionModule = 2,
        [Display(Name = "Native application")]
        NativeApp = 3
    }
}
