/*
 * Wraps a native IL2CPP object that holds a checkpoint GUID and an open flag, and exposes both
 * fields as properties that read and write the object's memory directly. The static constructor
 * resolves the class, both field handles and the parameterless constructor once. The public
 * constructor allocates a native object and runs that native constructor, while the pointer
 * constructor only wraps an existing object.
 */
using Il2CppInterop.Common.Attributes;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
using System.Diagnostics.CodeAnalysis;
using Il2CppInterop.Runtime.InteropTypes;
using System;
namespace ST.Stage.InterfaceAdapters
{
    public class CheckPointPresenterData : Il2CppSystem.Object
    {
        /// <summary>
        /// These field handles are resolved once in the static constructor, and each accessor turns
        /// its handle into a byte offset on every access.
        /// </summary>
        private static readonly IntPtr NativeFieldInfoPtr__checkPointID;
        private static readonly IntPtr NativeFieldInfoPtr__isCheckPointOpen;
        private static readonly IntPtr NativeMethodInfoPtr__ctor_Public_Void_0;
        [CallerCount(1864)]
        [CachedScanResults(RefRangeStart = 725, RefRangeEnd = 2589, XrefRangeStart = 725, XrefRangeEnd = 2589, MetadataInitTokenRva = 0, MetadataInitFlagRva = 0)]
        public unsafe CheckPointPresenterData() : this(IL2CPP.il2cpp_object_new(Il2CppClassPointerStore<CheckPointPresenterData>.NativeClassPtr))
        {
            // il2cpp_runtime_invoke reports a native exception through this slot instead of
            // throwing, so the slot starts at zero and is checked right after the call.
            IntPtr exception = default;
            IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr__ctor_Public_Void_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), null, ref exception);
            Il2CppException.RaiseExceptionIfNecessary(exception);
        }
        static CheckPointPresenterData()
        {
            Il2CppClassPointerStore<CheckPointPresenterData>.NativeClassPtr = IL2CPP.GetIl2CppClass("ST.Stage.InterfaceAdapters.dll", "ST.Stage.InterfaceAdapters", "CheckPointPresenterData");
            // The native class initializer runs before the fields are looked up, so native static
            // state is ready before any instance is built.
            IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<CheckPointPresenterData>.NativeClassPtr);
            NativeFieldInfoPtr__checkPointID = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<CheckPointPresenterData>.NativeClassPtr, "_checkPointID");
            NativeFieldInfoPtr__isCheckPointOpen = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<CheckPointPresenterData>.NativeClassPtr, "_isCheckPointOpen");
            NativeMethodInfoPtr__ctor_Public_Void_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<CheckPointPresenterData>.NativeClassPtr, 100663311);
        }

        /// <summary>
        /// Wraps a pointer without running the native constructor, so the pointer must already
        /// refer to a built object of this class.
        /// </summary>
        public CheckPointPresenterData(IntPtr pointer) : base(pointer)
        {
        }

        // Fields
        public unsafe Il2CppSystem.Guid _checkPointID
        {
            get
            {
                // The GUID is stored inline, so its value is copied out of memory at object
                // address plus field offset.
                return *(Il2CppSystem.Guid*)((byte*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr__checkPointID));
            }
            set
            {
                *(Il2CppSystem.Guid*)((byte*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr__checkPointID)) = value;
            }
        }

        public unsafe bool _isCheckPointOpen
        {
            get
            {
                // A bool holds no reference, so it is read and written directly with no GC write
                // barrier.
                return *(bool*)((byte*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr__isCheckPointOpen));
            }
            set
            {
                *(bool*)((byte*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr__isCheckPointOpen)) = value;
            }
        }
    }
}
