/*
 * Exposes a native reload operation to managed code as a UniTask. Reload looks up the wrapped
 * object's override of the method whose handle the static constructor found by token, invokes it,
 * and rethrows any native exception before building the task.
 */
using System;
using Cysharp.Threading.Tasks;
using Il2CppInterop.Common.Attributes;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.InteropTypes;

namespace ST.Stage.InterfaceAdapters.ViewInterfaces;

public class IReloadSceneTool : Il2CppObjectBase
{
	private static readonly IntPtr NativeMethodInfoPtr_Reload_Public_Abstract_Virtual_New_UniTask_0;

	[CallerCount(0)]
    public unsafe virtual UniTask Reload()
    {
        IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
        var exception = IntPtr.Zero;
        var num = IL2CPP.il2cpp_runtime_invoke(IL2CPP.il2cpp_object_get_virtual_method(IL2CPP.Il2CppObjectBaseToPtr(this), IReloadSceneTool.NativeMethodInfoPtr_Reload_Public_Abstract_Virtual_New_UniTask_0), IL2CPP.Il2CppObjectBaseToPtrNotNull(this), null, ref exception);
        Il2CppException.RaiseExceptionIfNecessary(exception);
        // The pointer returned by the runtime invoke goes to UniTask's pointer constructor, so the
        // task is only built once the exception check above has passed.
        return new UniTask(num);
    }

    public IReloadSceneTool(IntPtr pointer)
        : base(pointer)
    {
    }

    static IReloadSceneTool()
    {
        Il2CppClassPointerStore<IReloadSceneTool>.NativeClassPtr = IL2CPP.GetIl2CppClass("ST.Stage.InterfaceAdapters.dll", "ST.Stage.InterfaceAdapters.ViewInterfaces", "IReloadSceneTool");
        IReloadSceneTool.NativeMethodInfoPtr_Reload_Public_Abstract_Virtual_New_UniTask_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<IReloadSceneTool>.NativeClassPtr, 100663313);
    }
}
