/*
 * Wraps a native IL2CPP object that holds stage state: a new-stage flag, an any-checkpoint-open
 * flag, a default checkpoint record and a list of checkpoint records, each a
 * CheckPointPresenterData. The static constructor resolves the class, four field handles and the
 * parameterless constructor, and each accessor then finds its field at object pointer plus field
 * offset. Bool fields are read and written directly. The two reference fields come back as new
 * wrappers around the stored pointer and are written through the garbage collector's write
 * barrier.
 */
using Il2CppInterop.Common.Attributes;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
using System.Diagnostics.CodeAnalysis;
using Il2CppInterop.Runtime.InteropTypes;
using System;
namespace ST.Stage.InterfaceAdapters
{
    public class StagePresenterData : Il2CppSystem.Object
    {
        /// <summary>
        /// Field handles that the static constructor fills before any accessor can use them. A
        /// failed lookup would make later offset reads point at the wrong memory.
        /// </summary>
        private static readonly IntPtr NativeFieldInfoPtr__isNewStage;
        private static readonly IntPtr NativeFieldInfoPtr__isAnyCheckPointOpen;
        private static readonly IntPtr NativeFieldInfoPtr__defaultCheckPointData;
        private static readonly IntPtr NativeFieldInfoPtr__checkPoints;
        private static readonly IntPtr NativeMethodInfoPtr__ctor_Public_Void_0;
        [CallerCount(1864)]
        [CachedScanResults(RefRangeStart = 725, RefRangeEnd = 2589, XrefRangeStart = 725, XrefRangeEnd = 2589, MetadataInitTokenRva = 0, MetadataInitFlagRva = 0)]
        public unsafe StagePresenterData() : this(IL2CPP.il2cpp_object_new(Il2CppClassPointerStore<StagePresenterData>.NativeClassPtr))
        {
            // Collects any native exception from the constructor call. RaiseExceptionIfNecessary
            // then rethrows it as a managed exception.
            IntPtr exception = default;
            IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr__ctor_Public_Void_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), null, ref exception);
            Il2CppException.RaiseExceptionIfNecessary(exception);
        }
        static StagePresenterData()
        {
            Il2CppClassPointerStore<StagePresenterData>.NativeClassPtr = IL2CPP.GetIl2CppClass("ST.Stage.InterfaceAdapters.dll", "ST.Stage.InterfaceAdapters", "StagePresenterData");
            // Initializes the native class before its fields and constructor are looked up.
            IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<StagePresenterData>.NativeClassPtr);
            NativeFieldInfoPtr__isNewStage = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<StagePresenterData>.NativeClassPtr, "_isNewStage");
            NativeFieldInfoPtr__isAnyCheckPointOpen = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<StagePresenterData>.NativeClassPtr, "_isAnyCheckPointOpen");
            NativeFieldInfoPtr__defaultCheckPointData = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<StagePresenterData>.NativeClassPtr, "_defaultCheckPointData");
            NativeFieldInfoPtr__checkPoints = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<StagePresenterData>.NativeClassPtr, "_checkPoints");
            NativeMethodInfoPtr__ctor_Public_Void_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<StagePresenterData>.NativeClassPtr, 100663310);
        }

        /// <summary>
        /// Wraps an existing native pointer without running the constructor, which lets the
        /// reference getters below rebuild wrappers from stored pointers.
        /// </summary>
        public StagePresenterData(IntPtr pointer) : base(pointer)
        {
        }

        // Fields
        public unsafe bool _isNewStage
        {
            get
            {
                return *(bool*)((byte*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr__isNewStage));
            }
            set
            {
                *(bool*)((byte*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr__isNewStage)) = value;
            }
        }

        public unsafe bool _isAnyCheckPointOpen
        {
            get
            {
                return *(bool*)((byte*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr__isAnyCheckPointOpen));
            }
            set
            {
                *(bool*)((byte*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr__isAnyCheckPointOpen)) = value;
            }
        }

        public unsafe CheckPointPresenterData _defaultCheckPointData
        {
            get
            {
                // Reads the raw pointer that is stored in the field, not the referenced object
                // itself.
                IntPtr intPtr = *(IntPtr*)((byte*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr__defaultCheckPointData));
                CheckPointPresenterData managedObject;
                // A zero pointer maps to null, so a zero address is never wrapped.
                if (intPtr == 0)
                {
                    managedObject = null;
                }
                else
                {
                    // Each read creates a new wrapper around the same native object, so two reads
                    // give two different managed instances.
                    managedObject = new CheckPointPresenterData(intPtr);
                }
                return managedObject;
            }
            set
            {
                IntPtr intPtr = IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
                // The write barrier lets the native GC track the new reference.
                // Il2CppObjectBaseToPtr, unlike the NotNull variant used for this, accepts a null
                // value, so the field can be cleared.
                IL2CPP.il2cpp_gc_wbarrier_set_field(intPtr, (IntPtr)((byte*)intPtr + IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr__defaultCheckPointData)), IL2CPP.Il2CppObjectBaseToPtr(value));
            }
        }

        public unsafe Il2CppSystem.Collections.Generic.List<CheckPointPresenterData> _checkPoints
        {
            get
            {
                IntPtr intPtr = *(IntPtr*)((byte*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr__checkPoints));
                Il2CppSystem.Collections.Generic.List<CheckPointPresenterData> managedObject;
                if (intPtr == 0)
                {
                    managedObject = null;
                }
                else
                {
                    // The list is wrapped from its pointer, and elements read from it come back as
                    // CheckPointPresenterData wrappers.
                    managedObject = new Il2CppSystem.Collections.Generic.List<CheckPointPresenterData>(intPtr);
                }
                return managedObject;
            }
            set
            {
                IntPtr intPtr = IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
                // Like the default checkpoint setter, this store goes through the write barrier,
                // and null clears the list reference.
                IL2CPP.il2cpp_gc_wbarrier_set_field(intPtr, (IntPtr)((byte*)intPtr + IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr__checkPoints)), IL2CPP.Il2CppObjectBaseToPtr(value));
            }
        }
    }
}
