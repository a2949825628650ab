/*
 * Lets managed code start a native scene transition. Transition packs a list of scene names and a
 * callback into an argument array and invokes the wrapped object's own override of the method
 * resolved in the static constructor. It rethrows any native exception, then returns the native
 * result as a UniTask.
 */
using System;
using Cysharp.Threading.Tasks;
using Il2CppInterop.Common.Attributes;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.InteropTypes;

namespace ST.Stage.InterfaceAdapters.ViewInterfaces;

public class ISceneTransitionTool : Il2CppObjectBase
{
	private static readonly IntPtr NativeMethodInfoPtr_Transition_Public_Abstract_Virtual_New_UniTask_List_1_String_Action_0;

	[CallerCount(0)]
	public unsafe virtual UniTask Transition(Il2CppSystem.Collections.Generic.List<string> sceneNames, Il2CppSystem.Action transitionAction)
    {
        IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
        var exception = IntPtr.Zero;
        // The stack array must follow the native parameter order, names then action; it only needs
        // to live for this call because the runtime invoke finishes before returning.
        IntPtr* arguments = stackalloc IntPtr[2]
        {
          IL2CPP.Il2CppObjectBaseToPtr(sceneNames),
          IL2CPP.Il2CppObjectBaseToPtr(transitionAction)
        };
        var num = IL2CPP.il2cpp_runtime_invoke(IL2CPP.il2cpp_object_get_virtual_method(IL2CPP.Il2CppObjectBaseToPtr(this), ISceneTransitionTool.NativeMethodInfoPtr_Transition_Public_Abstract_Virtual_New_UniTask_List_1_String_Action_0), IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)arguments, ref exception);
        Il2CppException.RaiseExceptionIfNecessary(exception);
        return new UniTask(num);
    }

	/// <summary>
	/// Runs once per type before Transition can be used, setting the class handle and the method
	/// handle field that Transition reads.
	/// </summary>
	static ISceneTransitionTool()
    {
        Il2CppClassPointerStore<ISceneTransitionTool>.NativeClassPtr = IL2CPP.GetIl2CppClass("ST.Stage.InterfaceAdapters.dll", "ST.Stage.InterfaceAdapters.ViewInterfaces", "ISceneTransitionTool");
        ISceneTransitionTool.NativeMethodInfoPtr_Transition_Public_Abstract_Virtual_New_UniTask_List_1_String_Action_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<ISceneTransitionTool>.NativeClassPtr, 100663314);
    }

    public ISceneTransitionTool(IntPtr pointer)
        : base(pointer)
    {
    }
}
