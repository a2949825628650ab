/*
 * Binds a managed wrapper to a native class in the ST.Stage.InterfaceAdapters assembly, looking up
 * its class handle and a Transition method handle once, when the type is first used.
 */
using System;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.InteropTypes;

namespace ST.Stage.InterfaceAdapters.ViewInterfaces;

public class ISceneTransitionToolWithPrefab : Il2CppObjectBase
{
    private static readonly IntPtr NativeMethodInfoPtr_Transition_Public_Abstract_Virtual_New_UniTask_List_1_String_GameObject_Vector3_Action_0;

    static ISceneTransitionToolWithPrefab()
    {
        Il2CppClassPointerStore<ISceneTransitionToolWithPrefab>.NativeClassPtr = IL2CPP.GetIl2CppClass("ST.Stage.InterfaceAdapters.dll", "ST.Stage.InterfaceAdapters.ViewInterfaces", "ISceneTransitionToolWithPrefab");
        ISceneTransitionToolWithPrefab.NativeMethodInfoPtr_Transition_Public_Abstract_Virtual_New_UniTask_List_1_String_GameObject_Vector3_Action_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<ISceneTransitionToolWithPrefab>.NativeClassPtr, 100663315);
    }

    /// <summary>
    /// Wraps an existing native object given by its pointer; the base class keeps that pointer for
    /// native calls.
    /// </summary>
    public ISceneTransitionToolWithPrefab(IntPtr pointer)
        : base(pointer)
    {
    }
}
