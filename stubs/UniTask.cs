// Stand-in for Cysharp's UniTask: the proxy of the native UniTask value type, whose payload is a
// handle to the System.Threading.Tasks.Task it stands for (zero: already completed).
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Il2CppInterop.Runtime;

namespace Cysharp.Threading.Tasks
{
    public class UniTask : Il2CppSystem.ValueType
    {
        static UniTask()
        {
            Il2CppClassPointerStore<UniTask>.NativeClassPtr = IL2CPP.GetIl2CppClass("UniTask.dll", "Cysharp.Threading.Tasks", "UniTask");
        }

        public UniTask(IntPtr pointer) : base(pointer) { }

        /// <summary>A new native UniTask box standing for the task.</summary>
        internal static unsafe IntPtr Box(Task task)
        {
            IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(task));
            return IL2CPP.il2cpp_value_box(Il2CppClassPointerStore<UniTask>.NativeClassPtr, (IntPtr)(&handle));
        }

        /// <summary>The task that a UniTask or Awaiter payload stands for.</summary>
        internal static unsafe Task TaskOf(IntPtr payload) =>
            *(IntPtr*)payload == IntPtr.Zero ? Task.CompletedTask : (Task)GCHandle.FromIntPtr(*(IntPtr*)payload).Target;

        public Awaiter GetAwaiter() =>
            new Awaiter(IL2CPP.il2cpp_value_box(Il2CppClassPointerStore<Awaiter>.NativeClassPtr, IL2CPP.il2cpp_object_unbox(IL2CPP.Il2CppObjectBaseToPtrNotNull(this))));

        public sealed class Awaiter : Il2CppSystem.ValueType, INotifyCompletion
        {
            static Awaiter()
            {
                Il2CppClassPointerStore<Awaiter>.NativeClassPtr = IL2CPP.GetIl2CppNestedType(Il2CppClassPointerStore<UniTask>.NativeClassPtr, "Awaiter");
            }

            public Awaiter(IntPtr pointer) : base(pointer) { }

            private Task Task => TaskOf(IL2CPP.il2cpp_object_unbox(IL2CPP.Il2CppObjectBaseToPtrNotNull(this)));

            public bool IsCompleted => Task.IsCompleted;

            public void GetResult() => Task.GetAwaiter().GetResult();

            public void OnCompleted(Action continuation) => Task.GetAwaiter().OnCompleted(continuation);
        }
    }
}
