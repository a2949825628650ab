// Stand-in for the Il2Cppmscorlib proxies the project names: managed views of native mscorlib
// objects, whose native classes are in GameAssembly.cs.
using System;
using System.Runtime.InteropServices;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.InteropTypes;
using Il2CppInterop.Runtime.InteropTypes.Arrays;

namespace Il2CppSystem
{
    public class Object : Il2CppObjectBase
    {
        public Object(IntPtr pointer) : base(pointer) { }
    }

    public class ValueType : Object
    {
        public ValueType(IntPtr pointer) : base(pointer) { }
    }

    /// <summary>The 16 bytes of a native Guid, laid out as System.Guid's.</summary>
    public struct Guid
    {
        private System.Guid _value;

        public Guid(System.Guid value) { _value = value; }

        public override string ToString() => _value.ToString();
    }

    /// <summary>A native type object; <c>_impl</c> holds the type handle.</summary>
    public class Type : Object
    {
        static Type()
        {
            Il2CppClassPointerStore<Type>.NativeClassPtr = IL2CPP.GetIl2CppClass("mscorlib.dll", "System", "Type");
        }

        public Type(IntPtr pointer) : base(pointer) { }

        public static Type internal_from_handle(IntPtr handle)
        {
            var type = new Type(IL2CPP.il2cpp_object_new(Il2CppClassPointerStore<Type>.NativeClassPtr));
            IL2CPP.Field<IntPtr>(type.Pointer, "_impl") = handle;
            return type;
        }
    }

    /// <summary>A native delegate over a System.Action, which native code invokes through
    /// <c>_target</c>.</summary>
    public class Action : Object
    {
        static Action()
        {
            Il2CppClassPointerStore<Action>.NativeClassPtr = IL2CPP.GetIl2CppClass("mscorlib.dll", "System", "Action");
        }

        public Action(IntPtr pointer) : base(pointer) { }

        public static implicit operator Action(System.Action action)
        {
            if (action == null)
                return null;
            var native = new Action(IL2CPP.il2cpp_object_new(Il2CppClassPointerStore<Action>.NativeClassPtr));
            IL2CPP.Field<IntPtr>(native.Pointer, "_target") = GCHandle.ToIntPtr(GCHandle.Alloc(action));
            return native;
        }
    }
}

namespace Il2CppSystem.Reflection
{
    public class MethodInfo : Object
    {
        public MethodInfo(IntPtr pointer) : base(pointer) { }

        /// <summary>Instantiates this generic method definition over the classes of the given types.</summary>
        public unsafe MethodInfo MakeGenericMethod(Il2CppReferenceArray<Type> typeArguments)
        {
            IntPtr array = IL2CPP.Il2CppObjectBaseToPtrNotNull(typeArguments);
            // Nothing checks that this is a generic method definition or that the argument count
            // fits, which System.Reflection's MakeGenericMethod checks and throws on.
            var classes = new Il2CppClass[*(long*)(array + 16)];
            for (int i = 0; i < classes.Length; i++)
                classes[i] = Il2CppRecord.Of<Il2CppClass>(IL2CPP.Field<IntPtr>(((IntPtr*)(array + 24))[i], "_impl"));
            var definition = Il2CppRecord.Of<Il2CppMethod>(IL2CPP.il2cpp_method_get_from_reflection(IL2CPP.Il2CppObjectBaseToPtrNotNull(this)));
            return new MethodInfo(IL2CPP.il2cpp_method_get_object(IL2CPP.Instantiate(definition, classes).Handle, IntPtr.Zero));
        }
    }
}

namespace Il2CppSystem.Runtime.CompilerServices
{
    public sealed class AsyncVoidMethodBuilder : ValueType
    {
        static AsyncVoidMethodBuilder()
        {
            Il2CppClassPointerStore<AsyncVoidMethodBuilder>.NativeClassPtr = IL2CPP.GetIl2CppClass("mscorlib.dll", "System.Runtime.CompilerServices", "AsyncVoidMethodBuilder");
        }

        public AsyncVoidMethodBuilder(IntPtr pointer) : base(pointer) { }
    }

    public class IAsyncStateMachine : Il2CppObjectBase
    {
        public IAsyncStateMachine(IntPtr pointer) : base(pointer) { }
    }
}

namespace Il2CppSystem.Collections.Generic
{
    /// <summary>A native list: <c>_size</c> object pointers (native strings for string) at <c>_items</c>.</summary>
    public class List<T> : Object
    {
        static List()
        {
            Il2CppClassPointerStore<List<T>>.NativeClassPtr = IL2CPP.GetIl2CppClass("mscorlib.dll", "System.Collections.Generic", "List`1");
        }

        public List() : base(IL2CPP.il2cpp_object_new(Il2CppClassPointerStore<List<T>>.NativeClassPtr)) { }

        public List(IntPtr pointer) : base(pointer) { }

        public int Count => IL2CPP.Field<int>(IL2CPP.Il2CppObjectBaseToPtrNotNull(this), "_size");

        /// <summary>
        /// Only a getter here; mscorlib's List&lt;T&gt; indexer also has a setter.
        /// </summary>
        public unsafe T this[int index]
        {
            get
            {
                if (index < 0 || index >= Count)
                    throw new ArgumentOutOfRangeException(nameof(index));
                return IL2CPP.PointerToValueGeneric<T>(((IntPtr*)IL2CPP.Field<IntPtr>(Pointer, "_items"))[index], false, false);
            }
        }

        public unsafe void Add(T item)
        {
            int size = Count;
            ref IntPtr items = ref IL2CPP.Field<IntPtr>(Pointer, "_items");
            // Each Add reallocates the block to exactly size + 1 eight-byte slots, and _items is a
            // raw native pointer rather than a T[]; mscorlib's List<T> keeps a managed array and
            // grows it by doubling its capacity.
            items = (IntPtr)NativeMemory.Realloc((void*)items, (nuint)(8 * (size + 1)));
            ((IntPtr*)items)[size] = item is string text ? IL2CPP.ManagedStringToIl2Cpp(text) : IL2CPP.Il2CppObjectBaseToPtr(item as Il2CppObjectBase);
            IL2CPP.Field<int>(Pointer, "_size") = size + 1;
        }
    }
}
