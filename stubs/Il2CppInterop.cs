// Stand-in for Il2CppInterop (Il2CppInterop.Common.Attributes, Il2CppInterop.Runtime and its
// InteropTypes) together with the IL2CPP runtime it drives, run in process: classes, fields and
// methods are records behind stable handles, objects are real unmanaged memory, and a method's
// native body is C# code in GameAssembly.cs. Nothing is ever collected or freed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Il2CppInterop.Runtime.InteropTypes;

namespace Il2CppInterop.Common.Attributes
{
    [AttributeUsage(AttributeTargets.All)]
    public sealed class CallerCountAttribute : Attribute
    {
        /// <summary>
        /// The count is dropped here; Il2CppInterop's attribute keeps it in a Count field.
        /// </summary>
        public CallerCountAttribute(int count) { }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class CachedScanResultsAttribute : Attribute
    {
        public int RefRangeStart, RefRangeEnd, XrefRangeStart, XrefRangeEnd;
        public long MetadataInitTokenRva, MetadataInitFlagRva;
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class ObfuscatedNameAttribute : Attribute
    {
        public ObfuscatedNameAttribute(string obfuscatedName) { }
    }
}

namespace Il2CppInterop.Runtime.InteropTypes
{
    public class Il2CppObjectBase
    {
        /// <summary>
        /// The pointer is only stored here; Il2CppInterop's Il2CppObjectBase takes a GC handle on
        /// the native object to keep it alive, and throws NullReferenceException for a zero
        /// pointer, which this stub accepts.
        /// </summary>
        public Il2CppObjectBase(IntPtr pointer) { Pointer = pointer; }

        public IntPtr Pointer { get; }
    }
}

namespace Il2CppInterop.Runtime.InteropTypes.Arrays
{
    /// <summary>A native array of object references: its length, then the elements.</summary>
    public class Il2CppReferenceArray<T> : Il2CppObjectBase where T : Il2CppObjectBase
    {
        /// <summary>
        /// The length sits at offset 16 and the elements from 24; an IL2CPP array has a bounds
        /// pointer at 16, the length at 24 and the elements from 32.
        /// </summary>
        public unsafe Il2CppReferenceArray(T[] array)
            : base(IL2CPP.NewObject(IL2CPP.Class("mscorlib.dll", "System", "Array"), 8 + 8 * array.Length))
        {
            *(long*)(Pointer + 16) = array.Length;
            for (int i = 0; i < array.Length; i++)
                ((IntPtr*)(Pointer + 24))[i] = IL2CPP.Il2CppObjectBaseToPtr(array[i]);
        }
    }
}

namespace Il2CppInterop.Runtime
{
    /// <summary>A runtime record whose handle stays valid for the life of the process.</summary>
    internal abstract class Il2CppRecord
    {
        protected Il2CppRecord() { Handle = GCHandle.ToIntPtr(GCHandle.Alloc(this)); }

        internal IntPtr Handle { get; }

        internal static T Of<T>(IntPtr handle) where T : Il2CppRecord => (T)GCHandle.FromIntPtr(handle).Target;
    }

    internal sealed class Il2CppField : Il2CppRecord
    {
        internal uint Offset;
    }

    /// <summary>A native body: the receiver (the unboxed data for a value type), the argument slots
    /// and the method being run. A value-type result is returned boxed.</summary>
    internal unsafe delegate IntPtr NativeBody(IntPtr self, IntPtr* args, Il2CppMethod method);

    internal sealed class Il2CppMethod : Il2CppRecord
    {
        internal string Name;
        internal int Token;
        internal NativeBody Body;
        internal Il2CppClass[] GenericArguments;
    }

    /// <summary>A class: objects hold a 16-byte header (the class handle first), then the fields.
    /// A value type's payload is what follows the header of its box.</summary>
    internal sealed class Il2CppClass : Il2CppRecord
    {
        internal int Size = 16;
        internal readonly List<Il2CppClass> Interfaces = new List<Il2CppClass>();
        internal readonly List<Il2CppMethod> Methods = new List<Il2CppMethod>();
        internal readonly Dictionary<string, Il2CppField> Fields = new Dictionary<string, Il2CppField>();
        internal readonly Dictionary<string, Il2CppClass> Nested = new Dictionary<string, Il2CppClass>();

        internal int AddField(string name, int width = 8)
        {
            Fields[name] = new Il2CppField { Offset = (uint)Size };
            Size += width;
            return Size - width;
        }

        internal Il2CppMethod AddMethod(string name, int token = 0, NativeBody body = null)
        {
            var method = new Il2CppMethod { Name = name, Token = token, Body = body };
            Methods.Add(method);
            return method;
        }

        internal bool Is(Il2CppClass other) => other == this || Interfaces.Contains(other);
    }

    public static unsafe class IL2CPP
    {
        private static readonly Dictionary<string, Il2CppClass> Classes = new Dictionary<string, Il2CppClass>();

        static IL2CPP()
        {
            GameAssembly.NativeClasses.Load();
        }

        internal static Il2CppClass Define(string assembly, string ns, string name, Il2CppClass declaringType = null)
        {
            var klass = new Il2CppClass();
            if (declaringType == null)
                Classes[Key(assembly, ns, name)] = klass;
            else
                declaringType.Nested[name] = klass;
            return klass;
        }

        private static string Key(string assembly, string ns, string name) => assembly + "/" + ns + "." + name;

        internal static Il2CppClass Class(string assembly, string ns, string name) => Classes[Key(assembly, ns, name)];

        internal static Il2CppClass ClassOf(IntPtr obj) => Il2CppRecord.Of<Il2CppClass>(*(IntPtr*)obj);

        internal static ref T Field<T>(IntPtr obj, string name) where T : unmanaged => ref *(T*)(obj + (int)ClassOf(obj).Fields[name].Offset);

        internal static IntPtr NewObject(Il2CppClass klass, int extraBytes = 0)
        {
            var obj = (IntPtr)NativeMemory.AllocZeroed((nuint)(klass.Size + extraBytes));
            *(IntPtr*)obj = klass.Handle;
            return obj;
        }

        internal static IntPtr Box<T>(Il2CppClass klass, T value) where T : unmanaged => il2cpp_value_box(klass.Handle, (IntPtr)(&value));

        /// <summary>
        /// A null string throws here through text.Length, whereas Il2CppInterop's
        /// ManagedStringToIl2Cpp returns a zero pointer for null; likewise its
        /// Il2CppStringToManaged returns null for a zero pointer, which the reader below would
        /// dereference.
        /// </summary>
        internal static IntPtr ManagedStringToIl2Cpp(string text)
        {
            IntPtr obj = NewObject(Class("mscorlib.dll", "System", "String"), 4 + 2 * text.Length);
            *(int*)(obj + 16) = text.Length;
            text.AsSpan().CopyTo(new Span<char>((void*)(obj + 20), text.Length));
            return obj;
        }

        internal static string Il2CppStringToManaged(IntPtr obj) => new string((char*)(obj + 20), 0, *(int*)(obj + 16));

        /// <summary>A native System.Exception naming the managed exception's type and message.</summary>
        internal static IntPtr NewException(Exception exception)
        {
            IntPtr obj = NewObject(Class("mscorlib.dll", "System", "Exception"));
            Field<IntPtr>(obj, "_className") = ManagedStringToIl2Cpp(exception.GetType().FullName);
            Field<IntPtr>(obj, "_message") = ManagedStringToIl2Cpp(exception.Message);
            return obj;
        }

        public static IntPtr GetIl2CppClass(string assemblyName, string namespaze, string className) =>
            Classes.TryGetValue(Key(assemblyName, namespaze, className), out var klass) ? klass.Handle : IntPtr.Zero;

        public static IntPtr GetIl2CppNestedType(IntPtr enclosingType, string nestedTypeName) =>
            Il2CppRecord.Of<Il2CppClass>(enclosingType).Nested.TryGetValue(nestedTypeName, out var klass) ? klass.Handle : IntPtr.Zero;

        public static IntPtr GetIl2CppField(IntPtr clazz, string fieldName) =>
            Il2CppRecord.Of<Il2CppClass>(clazz).Fields.TryGetValue(fieldName, out var field) ? field.Handle : IntPtr.Zero;

        public static IntPtr GetIl2CppMethodByToken(IntPtr clazz, int token) =>
            Il2CppRecord.Of<Il2CppClass>(clazz).Methods.FirstOrDefault(m => m.Token == token)?.Handle ?? IntPtr.Zero;

        public static uint il2cpp_field_get_offset(IntPtr field) => Il2CppRecord.Of<Il2CppField>(field).Offset;

        public static IntPtr il2cpp_object_new(IntPtr klass) => NewObject(Il2CppRecord.Of<Il2CppClass>(klass));

        public static void il2cpp_runtime_class_init(IntPtr klass)
        {
            // The stand-in's classes have no native static constructor to run.
        }

        /// <summary>
        /// Only the store is done; IL2CPP's write barrier also reports the written reference to its
        /// garbage collector.
        /// </summary>
        public static void il2cpp_gc_wbarrier_set_field(IntPtr obj, IntPtr targetAddress, IntPtr value) => *(IntPtr*)targetAddress = value;

        public static IntPtr il2cpp_object_unbox(IntPtr obj) => obj + 16;

        public static IntPtr il2cpp_value_box(IntPtr klass, IntPtr data)
        {
            Il2CppClass valueType = Il2CppRecord.Of<Il2CppClass>(klass);
            IntPtr obj = NewObject(valueType);
            Buffer.MemoryCopy((void*)data, (void*)(obj + 16), valueType.Size - 16, valueType.Size - 16);
            return obj;
        }

        /// <summary>
        /// IL2CPP keeps an Il2CppType separate from the Il2CppClass, so there the two handles
        /// differ.
        /// </summary>
        public static IntPtr il2cpp_class_get_type(IntPtr klass) => klass; // a class's type handle is its own handle

        /// <summary>The method that runs for <paramref name="method"/> on the object's actual class;
        /// a generic method instance gives the implementation instantiated over the same arguments.</summary>
        public static IntPtr il2cpp_object_get_virtual_method(IntPtr obj, IntPtr method)
        {
            // Here the implementation is the first method of the object's class with the same
            // name, so overloads are not told apart, and a zero object or no match gives back the
            // declared method; IL2CPP resolves the call through the class's vtable and interface
            // slots.
            var declared = Il2CppRecord.Of<Il2CppMethod>(method);
            Il2CppMethod implementation = obj == IntPtr.Zero ? null : ClassOf(obj).Methods.FirstOrDefault(m => m.Name == declared.Name);
            if (implementation == null)
                return method;
            return declared.GenericArguments == null ? implementation.Handle : Instantiate(implementation, declared.GenericArguments).Handle;
        }

        internal static Il2CppMethod Instantiate(Il2CppMethod method, Il2CppClass[] typeArguments) =>
            new Il2CppMethod { Name = method.Name, Token = method.Token, Body = method.Body, GenericArguments = typeArguments };

        /// <summary>
        /// A new MethodInfo holding only the method handle is made on every call; IL2CPP caches one
        /// reflection object per method and class.
        /// </summary>
        public static IntPtr il2cpp_method_get_object(IntPtr method, IntPtr refclass)
        {
            IntPtr obj = NewObject(Class("mscorlib.dll", "System.Reflection", "MethodInfo"));
            Field<IntPtr>(obj, "_method") = method;
            return obj;
        }

        public static IntPtr il2cpp_method_get_from_reflection(IntPtr method) => Field<IntPtr>(method, "_method");

        /// <summary>Runs the method's native body. A failure, or an instance call on a zero object,
        /// comes back as a native exception in <paramref name="exc"/> and a zero result.</summary>
        public static IntPtr il2cpp_runtime_invoke(IntPtr method, IntPtr obj, void** param, ref IntPtr exc)
        {
            var invoked = Il2CppRecord.Of<Il2CppMethod>(method);
            try
            {
                // The zero-object check applies to every method, static ones included; IL2CPP's
                // invoke passes a null object through for a static method.
                if (obj == IntPtr.Zero)
                    throw new NullReferenceException();
                return invoked.Body(obj, (IntPtr*)param, invoked);
            }
            catch (Exception e)
            {
                exc = e is Il2CppException native ? native.NativeException : NewException(e);
                return IntPtr.Zero;
            }
        }

        public static IntPtr Il2CppObjectBaseToPtr(Il2CppObjectBase obj) => obj?.Pointer ?? IntPtr.Zero;

        public static IntPtr Il2CppObjectBaseToPtrNotNull(Il2CppObjectBase obj)
        {
            if (obj == null || obj.Pointer == IntPtr.Zero)
                throw new NullReferenceException();
            return obj.Pointer;
        }

        public static T PointerToValueGeneric<T>(IntPtr objectPointer, bool isFieldPointer, bool valueTypeWouldBeBoxed)
        {
            if (isFieldPointer && !typeof(T).IsValueType)
                objectPointer = *(IntPtr*)objectPointer;
            if (objectPointer == IntPtr.Zero)
                return default;
            if (typeof(T) == typeof(string))
                return (T)(object)Il2CppStringToManaged(objectPointer);
            if (typeof(T).IsValueType)
                return Unsafe.Read<T>((void*)(valueTypeWouldBeBoxed ? il2cpp_object_unbox(objectPointer) : objectPointer));
            return (T)Activator.CreateInstance(typeof(T), objectPointer);
        }
    }

    /// <summary>Holds the native class of a proxy type; the first read runs that type's static
    /// constructor, which sets it.</summary>
    public static class Il2CppClassPointerStore<T>
    {
        public static IntPtr NativeClassPtr;

        static Il2CppClassPointerStore()
        {
            RuntimeHelpers.RunClassConstructor(typeof(T).TypeHandle);
        }
    }

    /// <summary>A native exception rethrown in managed code.</summary>
    public class Il2CppException : Exception
    {
        public Il2CppException(IntPtr exception) : base(Describe(exception))
        {
            NativeException = exception;
        }

        internal IntPtr NativeException { get; }

        private static string Describe(IntPtr exception) =>
            IL2CPP.Il2CppStringToManaged(IL2CPP.Field<IntPtr>(exception, "_className")) + ": "
            + IL2CPP.Il2CppStringToManaged(IL2CPP.Field<IntPtr>(exception, "_message"));

        public static void RaiseExceptionIfNecessary(IntPtr returnedException)
        {
            if (returnedException != IntPtr.Zero)
                throw new Il2CppException(returnedException);
        }
    }
}
