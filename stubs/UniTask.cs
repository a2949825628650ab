// Stand-in for Cysharp's UniTask: the proxy of the native UniTask value type, whose payload is a
// handle to the System.Threading.Tasks.Task it stands for (zero: already completed), and what
// `async UniTask` methods need.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.InteropTypes;

namespace Cysharp.Threading.Tasks
{
    [AsyncMethodBuilder(typeof(CompilerServices.AsyncUniTaskMethodBuilder))]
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

        private static Task TaskIn(Il2CppObjectBase box) => TaskOf(IL2CPP.il2cpp_object_unbox(IL2CPP.Il2CppObjectBaseToPtrNotNull(box)));

        public static UniTask Delay(int millisecondsDelay, CancellationToken cancellationToken = default) =>
            new UniTask(Box(Task.Delay(millisecondsDelay, cancellationToken)));

        /// <summary>Lets the task run unobserved; a fault other than cancellation goes to stderr.</summary>
        public void Forget() =>
            TaskIn(this).ContinueWith(task => Console.Error.WriteLine(task.Exception.InnerException), TaskContinuationOptions.OnlyOnFaulted);

        public Awaiter GetAwaiter() =>
            new Awaiter(IL2CPP.il2cpp_value_box(Il2CppClassPointerStore<Awaiter>.NativeClassPtr, IL2CPP.il2cpp_object_unbox(IL2CPP.Il2CppObjectBaseToPtrNotNull(this))));

        public sealed class Awaiter : Il2CppSystem.ValueType, INotifyCompletion
        {
            static Awaiter()
            {
                Il2CppClassPointerStore<Awaiter>.NativeClassPtr = IL2CPP.GetIl2CppNestedType(Il2CppClassPointerStore<UniTask>.NativeClassPtr, "Awaiter");
            }

            public Awaiter(IntPtr pointer) : base(pointer) { }

            public bool IsCompleted => TaskIn(this).IsCompleted;

            public void GetResult() => TaskIn(this).GetAwaiter().GetResult();

            public void OnCompleted(Action continuation) => TaskIn(this).GetAwaiter().OnCompleted(continuation);
        }
    }
}

namespace Cysharp.Threading.Tasks.CompilerServices
{
    /// <summary>Runs an <c>async UniTask</c> method on the .NET task builder; its UniTask stands for
    /// that builder's task.</summary>
    public struct AsyncUniTaskMethodBuilder
    {
        private AsyncTaskMethodBuilder _builder;

        public static AsyncUniTaskMethodBuilder Create() => default;

        public UniTask Task => new UniTask(UniTask.Box(_builder.Task));

        public void Start<TStateMachine>(ref TStateMachine stateMachine) where TStateMachine : IAsyncStateMachine =>
            _builder.Start(ref stateMachine);

        public void SetStateMachine(IAsyncStateMachine stateMachine) => _builder.SetStateMachine(stateMachine);

        public void SetResult() => _builder.SetResult();

        public void SetException(Exception exception) => _builder.SetException(exception);

        public void AwaitOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : INotifyCompletion where TStateMachine : IAsyncStateMachine =>
            _builder.AwaitOnCompleted(ref awaiter, ref stateMachine);

        public void AwaitUnsafeOnCompleted<TAwaiter, TStateMachine>(ref TAwaiter awaiter, ref TStateMachine stateMachine)
            where TAwaiter : ICriticalNotifyCompletion where TStateMachine : IAsyncStateMachine =>
            _builder.AwaitUnsafeOnCompleted(ref awaiter, ref stateMachine);
    }
}
