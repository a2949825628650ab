/*
 * Lets managed code call TidyUpItem on a native IL2CPP object. The static constructor looks up the
 * class and method handles once. Each call then finds the wrapped object's own override and
 * invokes it through the runtime, rethrowing any native exception as a managed one.
 */
using System;
using Il2CppInterop.Common.Attributes;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.InteropTypes;

namespace ST.Stage.InterfaceAdapters.ViewInterfaces;

public class IItemArrangement : Il2CppObjectBase
{
    private static readonly IntPtr NativeMethodInfoPtr_TidyUpItem_Public_Abstract_Virtual_New_Void_0;

    [CallerCount(0)]
	public unsafe virtual void TidyUpItem()
    {
        IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
        var exception = IntPtr.Zero;
        // Going through il2cpp_object_get_virtual_method reaches the concrete object's override
        // rather than the abstract declaration; the null argument array means the method takes no
        // parameters.
        IL2CPP.il2cpp_runtime_invoke(IL2CPP.il2cpp_object_get_virtual_method(IL2CPP.Il2CppObjectBaseToPtr(this), IItemArrangement.NativeMethodInfoPtr_TidyUpItem_Public_Abstract_Virtual_New_Void_0), IL2CPP.Il2CppObjectBaseToPtrNotNull(this), null, ref exception);
        Il2CppException.RaiseExceptionIfNecessary(exception);
    }

    public IItemArrangement(IntPtr pointer)
        : base(pointer)
    {
    }

    static IItemArrangement()
    {
        Il2CppClassPointerStore<IItemArrangement>.NativeClassPtr = IL2CPP.GetIl2CppClass("ST.Stage.InterfaceAdapters.dll", "ST.Stage.InterfaceAdapters.ViewInterfaces", "IItemArrangement");
        IItemArrangement.NativeMethodInfoPtr_TidyUpItem_Public_Abstract_Virtual_New_Void_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<IItemArrangement>.NativeClassPtr, 100663312);
    }
}
