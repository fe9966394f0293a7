/*
 * Declares a COM-imported collection of Property objects that can be enumerated and indexed
 * through Item, its default member with dispatch ID zero.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;

namespace EnvDTE
{
    [ComImport, Guid("4CC8CCF5-A926-4646-B17F-B4940CAED472"), TypeIdentifier]
    [DefaultMember("Item")]
    public interface Properties : IEnumerable
    {
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Property Item([In][MarshalAs(UnmanagedType.Struct)] object index);
    }
}
