/*
 * Managed wrappers that forward calls to objects living in the IL2CPP runtime. Each class's static
 * constructor finds the native class and stores handles to its methods and fields. Instance
 * members then pass the wrapper's native pointer to il2cpp_runtime_invoke, or read and write field
 * memory at runtime offsets. Native exceptions come back through an out pointer and are rethrown
 * as managed exceptions. ReloadStageInteractor holds a scene transition views factory and a reload
 * tool, and its nested value type exposes the suspended state of its Reload async method.
 */
using Il2CppInterop.Common;
using Il2CppInterop.Common.Attributes;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.InteropTypes;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
using System;
using System.Runtime.CompilerServices;

namespace ST.Stage.FrameworksAndDrivers
{
    /// <summary>
    /// Wraps a native object by pointer. Each method looks up the override on the object's runtime
    /// class before invoking it, so the call reaches whatever concrete native implementation the
    /// wrapped object has.
    /// </summary>
    public class ISceneTransitionViewsFactory : Il2CppObjectBase
    {
        /// <summary>
        /// Set once by the static constructor, which resolves it by token within this class; the
        /// instance methods read it on every call.
        /// </summary>
        private static readonly nint NativeMethodInfoPtr_Request_Public_Abstract_Virtual_New_Boolean_0;

        private static readonly nint NativeMethodInfoPtr_GetItemArrangement_Public_Abstract_Virtual_New_IItemArrangement_0;

        /// <summary>
        /// Handle to the generic method definition; it is never invoked directly, only specialized
        /// per T by the nested store class below.
        /// </summary>
        private static readonly nint NativeMethodInfoPtr_Resolve_Public_Abstract_Virtual_New_T_0;

        [CallerCount(0)]
        public virtual unsafe bool Request()
        {
            // The returned pointer is unused; the call is kept for its check that this wrapper has
            // a native object before anything is invoked.
            IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
            // Receives the native exception pointer; it stays zero when the call succeeds.
            nint exc = default(nint);
            // Finds the override of the abstract method on this object's class, then invokes it
            // with a null argument array because the method takes no parameters.
            nint num = IL2CPP.il2cpp_runtime_invoke(IL2CPP.il2cpp_object_get_virtual_method(IL2CPP.Il2CppObjectBaseToPtr(this), NativeMethodInfoPtr_Request_Public_Abstract_Virtual_New_Boolean_0), IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)null, ref exc);
            // A nonzero exc becomes a managed exception here, so the unbox below never runs after
            // a native failure.
            Il2CppException.RaiseExceptionIfNecessary(exc);
            // The bool result comes back boxed; unboxing yields a pointer to its payload, which is
            // read directly.
            return *(bool*)IL2CPP.il2cpp_object_unbox(num);
        }

        [CallerCount(0)]
        public virtual unsafe InterfaceAdapters.ViewInterfaces.IItemArrangement GetItemArrangement()
        {
            IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
            nint exc = default(nint);
            nint num = IL2CPP.il2cpp_runtime_invoke(IL2CPP.il2cpp_object_get_virtual_method(IL2CPP.Il2CppObjectBaseToPtr(this), NativeMethodInfoPtr_GetItemArrangement_Public_Abstract_Virtual_New_IItemArrangement_0), IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)null, ref exc);
            Il2CppException.RaiseExceptionIfNecessary(exc);
            InterfaceAdapters.ViewInterfaces.IItemArrangement result;
            // A zero pointer means the native method returned null; it maps to C# null rather than
            // to a wrapper around address zero.
            if (!(num == 0))
            {
                result = new InterfaceAdapters.ViewInterfaces.IItemArrangement(num);
                return result;
            }
            result = null;
            return result;
        }

        [CallerCount(0)]
        public virtual unsafe T Resolve<T>()
        {
            IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
            nint exc = default(nint);
            // Uses the method handle specialized for this T from the generic store, then applies
            // the same virtual lookup as the other methods.
            nint num = IL2CPP.il2cpp_runtime_invoke(IL2CPP.il2cpp_object_get_virtual_method(IL2CPP.Il2CppObjectBaseToPtr(this), MethodInfoStoreGeneric_Resolve_Public_Abstract_Virtual_New_T_0<T>.Pointer), IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)null, ref exc);
            Il2CppException.RaiseExceptionIfNecessary(exc);
            // Converts the raw result pointer into T, whether T is a wrapper type or a value type.
            return IL2CPP.PointerToValueGeneric<T>(num, false, true);
        }

        /// <summary>
        /// Must finish before any instance method runs, because the method handles it stores are
        /// read from static fields.
        /// </summary>
        static ISceneTransitionViewsFactory()
        {
            Il2CppClassPointerStore<ISceneTransitionViewsFactory>.NativeClassPtr = IL2CPP.GetIl2CppClass("ST.Stage.InterfaceAdapters.dll", "ST.Stage.FrameworksAndDrivers", "ISceneTransitionViewsFactory");
            // The class pointer must already be stored, since each method is looked up by token
            // inside that class.
            NativeMethodInfoPtr_Request_Public_Abstract_Virtual_New_Boolean_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<ISceneTransitionViewsFactory>.NativeClassPtr, 100663297);
            NativeMethodInfoPtr_GetItemArrangement_Public_Abstract_Virtual_New_IItemArrangement_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<ISceneTransitionViewsFactory>.NativeClassPtr, 100663298);
            NativeMethodInfoPtr_Resolve_Public_Abstract_Virtual_New_T_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<ISceneTransitionViewsFactory>.NativeClassPtr, 100663299);
        }

        /// <summary>
        /// Wraps an existing native object without running any native constructor; getters use it
        /// to wrap returned pointers.
        /// </summary>
        public ISceneTransitionViewsFactory(nint pointer)
            : base(pointer)
        {
        }

        /// <summary>
        /// Each closed T gets its own static Pointer. The initializer gets a reflection MethodInfo
        /// for the generic definition, calls MakeGenericMethod with T's runtime type, and converts
        /// the result back into a native handle. It relies on Il2CppClassPointerStore&lt;T&gt;
        /// holding a class pointer for T.
        /// </summary>
        private sealed class MethodInfoStoreGeneric_Resolve_Public_Abstract_Virtual_New_T_0<T>
        {
            internal static nint Pointer = IL2CPP.il2cpp_method_get_from_reflection(IL2CPP.Il2CppObjectBaseToPtrNotNull(new Il2CppSystem.Reflection.MethodInfo(IL2CPP.il2cpp_method_get_object(NativeMethodInfoPtr_Resolve_Public_Abstract_Virtual_New_T_0, Il2CppClassPointerStore<ISceneTransitionViewsFactory>.NativeClassPtr)).MakeGenericMethod(new Il2CppReferenceArray<Il2CppSystem.Type>(new Il2CppSystem.Type[1] { Il2CppSystem.Type.internal_from_handle(IL2CPP.il2cpp_class_get_type(Il2CppClassPointerStore<T>.NativeClassPtr)) }))));
        }
    }
}
namespace ST.Stage.ApplicationBusinessRules
{
    /// <summary>
    /// Use the two-argument constructor to create a new native instance, or the pointer constructor
    /// to wrap one that already exists.
    /// </summary>
    public class ReloadStageInteractor : Il2CppSystem.Object
    {
        private static readonly nint NativeFieldInfoPtr__sceneTransitionViewsFactory;

        private static readonly nint NativeFieldInfoPtr__reloadSceneTool;

        private static readonly nint NativeMethodInfoPtr__ctor_Public_Void_ISceneTransitionViewsFactory_IReloadSceneTool_0;

        private static readonly nint NativeMethodInfoPtr_Reload_Public_Virtual_Final_New_Void_0;

        /// <summary>
        /// The this(...) chain allocates a fresh native object with il2cpp_object_new. The body
        /// then runs the native constructor on that object with both arguments.
        /// </summary>
        [CallerCount(93)]
        [CachedScanResults(RefRangeStart = 38016, RefRangeEnd = 38109, XrefRangeStart = 38016, XrefRangeEnd = 38109, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
        public unsafe ReloadStageInteractor(FrameworksAndDrivers.ISceneTransitionViewsFactory sceneTransitionViewsFactory, InterfaceAdapters.ViewInterfaces.IReloadSceneTool reloadSceneTool)
            : this(IL2CPP.il2cpp_object_new(Il2CppClassPointerStore<ReloadStageInteractor>.NativeClassPtr))
        {
            nint exc = default(nint);
            // Argument slots hold the native pointers of the arguments in parameter order.
            // Il2CppObjectBaseToPtr is used rather than the NotNull form, so a null argument is
            // passed as zero.
            nint* ptr = stackalloc nint[2];
            *ptr = IL2CPP.Il2CppObjectBaseToPtr(sceneTransitionViewsFactory);
            *(ptr + 1) = IL2CPP.Il2CppObjectBaseToPtr(reloadSceneTool);
            // Invokes the constructor handle directly; constructors get no virtual lookup.
            IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr__ctor_Public_Void_ISceneTransitionViewsFactory_IReloadSceneTool_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)ptr, ref exc);
            Il2CppException.RaiseExceptionIfNecessary(exc);
        }

        [CallerCount(0)]
        [CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 905778, XrefRangeEnd = 905784, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
        public virtual unsafe void Reload()
        {
            IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
            nint exc = default(nint);
            // Unlike the factory's methods, this invokes the stored handle directly, without
            // looking up an override on the object's class.
            IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr_Reload_Public_Virtual_Final_New_Void_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)null, ref exc);
            Il2CppException.RaiseExceptionIfNecessary(exc);
        }

        static ReloadStageInteractor()
        {
            Il2CppClassPointerStore<ReloadStageInteractor>.NativeClassPtr = IL2CPP.GetIl2CppClass("ST.Stage.InterfaceAdapters.dll", "ST.Stage.ApplicationBusinessRules", "ReloadStageInteractor");
            // Runs the native class initializer before field and method handles are resolved and
            // before any instance is created.
            IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<ReloadStageInteractor>.NativeClassPtr);
            // Fields are resolved by name rather than by token; the properties below read their
            // offsets on every access.
            NativeFieldInfoPtr__sceneTransitionViewsFactory = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<ReloadStageInteractor>.NativeClassPtr, "_sceneTransitionViewsFactory");
            NativeFieldInfoPtr__reloadSceneTool = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<ReloadStageInteractor>.NativeClassPtr, "_reloadSceneTool");
            NativeMethodInfoPtr__ctor_Public_Void_ISceneTransitionViewsFactory_IReloadSceneTool_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<ReloadStageInteractor>.NativeClassPtr, 100663300);
            NativeMethodInfoPtr_Reload_Public_Virtual_Final_New_Void_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<ReloadStageInteractor>.NativeClassPtr, 100663301);
        }

        /// <summary>
        /// Wraps an existing native interactor; used, for example, by the state machine's __4__this
        /// getter.
        /// </summary>
        public ReloadStageInteractor(nint pointer)
            : base(pointer)
        {
        }

        /// <summary>
        /// The getter reads the reference stored at the field's runtime offset. Each read builds a
        /// new wrapper, so two reads give distinct wrapper objects for the same native object.
        /// </summary>
        public unsafe FrameworksAndDrivers.ISceneTransitionViewsFactory _sceneTransitionViewsFactory
        {
            get
            {
                nint fieldAddress = (nint)((byte*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr__sceneTransitionViewsFactory));
                nint num = *(nint*)fieldAddress;
                FrameworksAndDrivers.ISceneTransitionViewsFactory result;
                if (!(num == 0))
                {
                    result = new FrameworksAndDrivers.ISceneTransitionViewsFactory(num);
                    return result;
                }
                result = null;
                return result;
            }
            set
            {
                nint objectPointer = IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
                // Stores through the GC write barrier so the runtime's collector sees the new
                // reference; a null value writes zero.
                IL2CPP.il2cpp_gc_wbarrier_set_field(objectPointer, (nint)((byte*)objectPointer + IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr__sceneTransitionViewsFactory)), IL2CPP.Il2CppObjectBaseToPtr(value));
            }
        }

        /// <summary>
        /// Same read and write scheme as _sceneTransitionViewsFactory, applied to the reload tool
        /// field.
        /// </summary>
        public unsafe InterfaceAdapters.ViewInterfaces.IReloadSceneTool _reloadSceneTool
        {
            get
            {
                nint fieldAddress = (nint)((byte*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr__reloadSceneTool));
                nint num = *(nint*)fieldAddress;
                InterfaceAdapters.ViewInterfaces.IReloadSceneTool result;
                if (!(num == 0))
                {
                    result = new InterfaceAdapters.ViewInterfaces.IReloadSceneTool(num);
                    return result;
                }
                result = null;
                return result;
            }
            set
            {
                nint objectPointer = IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
                IL2CPP.il2cpp_gc_wbarrier_set_field(objectPointer, (nint)((byte*)objectPointer + IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr__reloadSceneTool)), IL2CPP.Il2CppObjectBaseToPtr(value));
            }
        }

        /// <summary>
        /// Boxed native value type holding the state of the Reload async method: a state counter, a
        /// void-method builder, a back-reference to the interactor, and a pending UniTask awaiter.
        /// </summary>
        [ObfuscatedName("ST.Stage.ApplicationBusinessRules.ReloadStageInteractor/<Reload>d__3")]
        public sealed class _Reload_d__3 : Il2CppSystem.ValueType
        {
            private static readonly nint NativeFieldInfoPtr___1__state;

            private static readonly nint NativeFieldInfoPtr___t__builder;

            private static readonly nint NativeFieldInfoPtr___4__this;

            private static readonly nint NativeFieldInfoPtr___u__1;

            private static readonly nint NativeMethodInfoPtr_MoveNext_Private_Virtual_Final_New_Void_0;

            private static readonly nint NativeMethodInfoPtr_SetStateMachine_Private_Virtual_Final_New_Void_IAsyncStateMachine_0;

            [CallerCount(0)]
            [CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 905761, XrefRangeEnd = 905778, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
            public unsafe void MoveNext()
            {
                IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
                nint exc = default(nint);
                // The native method expects a pointer to the struct data inside the box, so the
                // unboxed address is passed as its this. Any state changes land in that boxed
                // instance.
                IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr_MoveNext_Private_Virtual_Final_New_Void_0, IL2CPP.il2cpp_object_unbox(IL2CPP.Il2CppObjectBaseToPtrNotNull(this)), (void**)null, ref exc);
                Il2CppException.RaiseExceptionIfNecessary(exc);
            }

            [CallerCount(0)]
            [CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 0, XrefRangeEnd = 0, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
            public unsafe void SetStateMachine(Il2CppSystem.Runtime.CompilerServices.IAsyncStateMachine stateMachine)
            {
                IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
                nint exc = default(nint);
                nint* ptr = stackalloc nint[1];
                *ptr = IL2CPP.Il2CppObjectBaseToPtr(stateMachine);
                // Uses the same unboxed this as MoveNext, plus a one-slot argument array; a null
                // stateMachine is passed as zero.
                IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr_SetStateMachine_Private_Virtual_Final_New_Void_IAsyncStateMachine_0, IL2CPP.il2cpp_object_unbox(IL2CPP.Il2CppObjectBaseToPtrNotNull(this)), (void**)ptr, ref exc);
                Il2CppException.RaiseExceptionIfNecessary(exc);
            }

            static _Reload_d__3()
            {
                // Looked up as a nested type of ReloadStageInteractor's class, so that class
                // pointer must already be resolved.
                Il2CppClassPointerStore<_Reload_d__3>.NativeClassPtr = IL2CPP.GetIl2CppNestedType(Il2CppClassPointerStore<ReloadStageInteractor>.NativeClassPtr, "<Reload>d__3");
                IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<_Reload_d__3>.NativeClassPtr);
                NativeFieldInfoPtr___1__state = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<_Reload_d__3>.NativeClassPtr, "<>1__state");
                NativeFieldInfoPtr___t__builder = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<_Reload_d__3>.NativeClassPtr, "<>t__builder");
                NativeFieldInfoPtr___4__this = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<_Reload_d__3>.NativeClassPtr, "<>4__this");
                NativeFieldInfoPtr___u__1 = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<_Reload_d__3>.NativeClassPtr, "<>u__1");
                NativeMethodInfoPtr_MoveNext_Private_Virtual_Final_New_Void_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<_Reload_d__3>.NativeClassPtr, 100663302);
                NativeMethodInfoPtr_SetStateMachine_Private_Virtual_Final_New_Void_IAsyncStateMachine_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<_Reload_d__3>.NativeClassPtr, 100663303);
            }

            public _Reload_d__3(nint pointer)
                : base(pointer)
            {
            }

            public unsafe int __1__state
            {
                get
                {
                    // Reads the int directly from the boxed struct's memory at the field offset.
                    nint fieldAddress = (nint)((byte*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr___1__state));
                    return *(int*)fieldAddress;
                }
                set
                {
                    *(int*)((byte*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr___1__state)) = value;
                }
            }

            /// <summary>
            /// Read-only: the getter boxes the builder found at the field address and wraps it, and
            /// there is no setter to store one back.
            /// </summary>
            public unsafe Il2CppSystem.Runtime.CompilerServices.AsyncVoidMethodBuilder __t__builder
            {
                get
                {
                    nint fieldAddress = (nint)((byte*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr___t__builder));
                    return new Il2CppSystem.Runtime.CompilerServices.AsyncVoidMethodBuilder(IL2CPP.il2cpp_value_box(Il2CppInterop.Runtime.Il2CppClassPointerStore<Il2CppSystem.Runtime.CompilerServices.AsyncVoidMethodBuilder>.NativeClassPtr, fieldAddress));
                }
            }

            public unsafe ReloadStageInteractor __4__this
            {
                get
                {
                    // Same offset-and-null mapping as the interactor's reference fields, producing
                    // a new ReloadStageInteractor wrapper per read.
                    nint fieldAddress = (nint)((byte*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr___4__this));
                    nint num = *(nint*)fieldAddress;
                    ReloadStageInteractor result;
                    if (!(num == 0))
                    {
                        result = new ReloadStageInteractor(num);
                        return result;
                    }
                    result = null;
                    return result;
                }
                set
                {
                    nint objectPointer = IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
                    IL2CPP.il2cpp_gc_wbarrier_set_field(objectPointer, (nint)((byte*)objectPointer + IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr___4__this)), IL2CPP.Il2CppObjectBaseToPtr(value));
                }
            }

            /// <summary>
            /// Read-only like the builder: the awaiter at the field address is boxed and wrapped on
            /// each access.
            /// </summary>
            public unsafe Cysharp.Threading.Tasks.UniTask.Awaiter __u__1
            {
                get
                {
                    nint fieldAddress = (nint)((byte*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr___u__1));
                    return new Cysharp.Threading.Tasks.UniTask.Awaiter(IL2CPP.il2cpp_value_box(Il2CppInterop.Runtime.Il2CppClassPointerStore<Cysharp.Threading.Tasks.UniTask.Awaiter>.NativeClassPtr, fieldAddress));
                }
            }
        }
    }
}
