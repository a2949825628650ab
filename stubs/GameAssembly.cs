// Stand-in for the game's native side (GameAssembly): the IL2CPP classes of
// ST.Stage.InterfaceAdapters.dll, mscorlib and UniTask that the proxies look up, with their native
// bodies, and plain stand-ins of the game's scene views, which the host hands in.
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Cysharp.Threading.Tasks;
using Il2CppInterop.Runtime;
using static Il2CppInterop.Runtime.IL2CPP;

namespace GameAssembly
{
    internal static unsafe class NativeClasses
    {
        private const string Game = "ST.Stage.InterfaceAdapters.dll", Corlib = "mscorlib.dll";
        private const string ViewInterfaces = "ST.Stage.InterfaceAdapters.ViewInterfaces";
        internal const string Scene = "ST.Stage.FrameworksAndDrivers.dll", SceneNamespace = "ST.Stage.FrameworksAndDrivers";

        private static Il2CppClass Boolean;
        private static Il2CppMethod Request, GetItemArrangement, TidyUpItem, Reload;
        private static int FactoryOffset, ToolOffset;
        private static int StateOffset, ThisOffset, AwaiterOffset; // in the <Reload>d__3 payload

        internal static void Load()
        {
            Define(Corlib, "System", "String");
            Define(Corlib, "System", "Array");
            Boolean = Define(Corlib, "System", "Boolean");
            Boolean.Size += 1;
            var exception = Define(Corlib, "System", "Exception");
            exception.AddField("_className");
            exception.AddField("_message");
            Define(Corlib, "System", "Type").AddField("_impl");
            Define(Corlib, "System.Reflection", "MethodInfo").AddField("_method");
            Define(Corlib, "System", "Action").AddField("_target");
            var list = Define(Corlib, "System.Collections.Generic", "List`1");
            list.AddField("_items");
            list.AddField("_size");
            var builder = Define(Corlib, "System.Runtime.CompilerServices", "AsyncVoidMethodBuilder");
            builder.Size += 8;
            var uniTask = Define("UniTask.dll", "Cysharp.Threading.Tasks", "UniTask");
            uniTask.Size += 8;
            var awaiter = Define("UniTask.dll", "Cysharp.Threading.Tasks", "Awaiter", uniTask);
            awaiter.Size += 8;

            var factory = Define(Game, "ST.Stage.FrameworksAndDrivers", "ISceneTransitionViewsFactory");
            Request = factory.AddMethod("Request", 100663297);
            GetItemArrangement = factory.AddMethod("GetItemArrangement", 100663298);
            factory.AddMethod("Resolve", 100663299);

            var interactor = Define(Game, "ST.Stage.ApplicationBusinessRules", "ReloadStageInteractor");
            FactoryOffset = interactor.AddField("_sceneTransitionViewsFactory");
            ToolOffset = interactor.AddField("_reloadSceneTool");
            var stateMachine = Define(Game, "ST.Stage.ApplicationBusinessRules", "<Reload>d__3", interactor);
            StateOffset = stateMachine.AddField("<>1__state") - 16;
            stateMachine.AddField("<>t__builder", builder.Size - 16);
            ThisOffset = stateMachine.AddField("<>4__this") - 16;
            AwaiterOffset = stateMachine.AddField("<>u__1", awaiter.Size - 16) - 16;
            interactor.AddMethod(".ctor", 100663300, (self, args, method) =>
            {
                *(IntPtr*)(self + FactoryOffset) = args[0];
                *(IntPtr*)(self + ToolOffset) = args[1];
                return IntPtr.Zero;
            });
            // async void: the state machine is boxed and started; the call returns at its first
            // incomplete await.
            interactor.AddMethod("Reload", 100663301, (self, args, method) =>
            {
                IntPtr data = il2cpp_object_unbox(NewObject(stateMachine));
                *(int*)(data + StateOffset) = -1;
                *(IntPtr*)(data + ThisOffset) = self;
                MoveNext(data);
                return IntPtr.Zero;
            });
            stateMachine.AddMethod("MoveNext", 100663302, (self, args, method) =>
            {
                MoveNext(self);
                return IntPtr.Zero;
            });
            stateMachine.AddMethod("SetStateMachine", 100663303, (self, args, method) =>
                args[0] == IntPtr.Zero ? throw new ArgumentNullException("stateMachine") : IntPtr.Zero);

            var stage = Define(Game, "ST.Stage.InterfaceAdapters", "StagePresenterData");
            stage.AddField("_isNewStage");
            stage.AddField("_isAnyCheckPointOpen");
            stage.AddField("_defaultCheckPointData");
            stage.AddField("_checkPoints");
            stage.AddMethod(".ctor", 100663310, (self, args, method) => IntPtr.Zero);
            var checkPoint = Define(Game, "ST.Stage.InterfaceAdapters", "CheckPointPresenterData");
            checkPoint.AddField("_checkPointID", 16);
            checkPoint.AddField("_isCheckPointOpen");
            checkPoint.AddMethod(".ctor", 100663311, (self, args, method) => IntPtr.Zero);

            var itemArrangement = Define(Game, ViewInterfaces, "IItemArrangement");
            TidyUpItem = itemArrangement.AddMethod("TidyUpItem", 100663312);
            var reloadSceneTool = Define(Game, ViewInterfaces, "IReloadSceneTool");
            Reload = reloadSceneTool.AddMethod("Reload", 100663313);
            var sceneTransitionTool = Define(Game, ViewInterfaces, "ISceneTransitionTool");
            sceneTransitionTool.AddMethod("Transition", 100663314);
            Define(Game, ViewInterfaces, "ISceneTransitionToolWithPrefab").AddMethod("Transition", 100663315);

            // The scene views.
            var viewsFactory = Define(Scene, SceneNamespace, "SceneTransitionViewsFactory");
            viewsFactory.Interfaces.Add(factory);
            viewsFactory.AddField("_views");
            viewsFactory.AddMethod("Request", body: (self, args, method) => Box(Boolean, FirstView(self, itemArrangement) != IntPtr.Zero));
            viewsFactory.AddMethod("GetItemArrangement", body: (self, args, method) => FirstView(self, itemArrangement));
            viewsFactory.AddMethod("Resolve", body: (self, args, method) => FirstView(self, method.GenericArguments[0]));
            View("ItemArrangement", itemArrangement).AddMethod("TidyUpItem", body: (self, args, method) =>
            {
                Log(self, "items tidied up");
                return IntPtr.Zero;
            });
            View("ReloadSceneTool", reloadSceneTool).AddMethod("Reload", body: (self, args, method) =>
                UniTask.Box(Task.Delay(50).ContinueWith(_ => Log(self, "scene reloaded"))));
            View("SceneTransitionTool", sceneTransitionTool).AddMethod("Transition", body: (self, args, method) =>
            {
                var sceneNames = new Il2CppSystem.Collections.Generic.List<string>(args[0]);
                var names = new string[sceneNames.Count];
                for (int i = 0; i < names.Length; i++)
                    names[i] = sceneNames[i];
                Log(self, "transition to " + string.Join(", ", names));
                if (args[1] != IntPtr.Zero)
                    ((Action)GCHandle.FromIntPtr(Field<IntPtr>(args[1], "_target")).Target)();
                return UniTask.Box(Task.CompletedTask);
            });
        }

        private static Il2CppClass View(string name, Il2CppClass viewInterface)
        {
            var view = Define(Scene, SceneNamespace, name);
            view.Interfaces.Add(viewInterface);
            view.AddField("_log");
            return view;
        }

        private static void Log(IntPtr view, string entry) =>
            ((ConcurrentQueue<string>)GCHandle.FromIntPtr(Field<IntPtr>(view, "_log")).Target).Enqueue(entry);

        private static IntPtr FirstView(IntPtr factory, Il2CppClass type)
        {
            var views = new Il2CppSystem.Collections.Generic.List<Il2CppSystem.Object>(Field<IntPtr>(factory, "_views"));
            for (int i = 0; i < views.Count; i++)
            {
                if (ClassOf(views[i].Pointer).Is(type))
                    return views[i].Pointer;
            }
            return IntPtr.Zero;
        }

        /// <summary>Calls a method on an object's actual class, as native code does; a native
        /// exception is rethrown.</summary>
        private static IntPtr Call(IntPtr obj, Il2CppMethod method)
        {
            IntPtr exc = IntPtr.Zero;
            IntPtr result = il2cpp_runtime_invoke(il2cpp_object_get_virtual_method(obj, method.Handle), obj, null, ref exc);
            Il2CppException.RaiseExceptionIfNecessary(exc);
            return result;
        }

        /// <summary>ReloadStageInteractor.Reload's body: if the factory grants the request, tidy up
        /// its item arrangement, then await the reload tool's Reload.</summary>
        private static void MoveNext(IntPtr data)
        {
            ref int state = ref *(int*)(data + StateOffset);
            try
            {
                if (state != 0)
                {
                    IntPtr self = *(IntPtr*)(data + ThisOffset);
                    IntPtr factory = *(IntPtr*)(self + FactoryOffset);
                    if (!*(bool*)il2cpp_object_unbox(Call(factory, Request)))
                    {
                        state = -2;
                        return;
                    }
                    IntPtr items = Call(factory, GetItemArrangement);
                    if (items != IntPtr.Zero)
                        Call(items, TidyUpItem);
                    *(IntPtr*)(data + AwaiterOffset) = *(IntPtr*)il2cpp_object_unbox(Call(*(IntPtr*)(self + ToolOffset), Reload));
                    Task reload = UniTask.TaskOf(data + AwaiterOffset);
                    if (!reload.IsCompleted)
                    {
                        state = 0;
                        reload.ContinueWith(_ => MoveNext(data));
                        return;
                    }
                }
                state = -1;
                UniTask.TaskOf(data + AwaiterOffset).GetAwaiter().GetResult();
            }
            catch (Exception e)
            {
                state = -2;
                // The async void builder reports the failure; it never reaches Reload's caller.
                Console.Error.WriteLine("<Reload>d__3 failed: " + e.Message);
                return;
            }
            state = -2;
        }
    }

    /// <summary>The game's scene views, made as the host hands them in. Each appends what it does
    /// to the log it is given.</summary>
    public static class SceneViews
    {
        public static IntPtr NewItemArrangement(ConcurrentQueue<string> log) => NewView("ItemArrangement", log);

        public static IntPtr NewReloadSceneTool(ConcurrentQueue<string> log) => NewView("ReloadSceneTool", log);

        public static IntPtr NewSceneTransitionTool(ConcurrentQueue<string> log) => NewView("SceneTransitionTool", log);

        /// <summary>A factory over the given views: it grants a request when it holds an item
        /// arrangement, and resolves a view type to the first view of that type.</summary>
        public static IntPtr NewSceneTransitionViewsFactory(params IntPtr[] views)
        {
            IntPtr factory = NewObject(Class(NativeClasses.Scene, NativeClasses.SceneNamespace, "SceneTransitionViewsFactory"));
            var list = new Il2CppSystem.Collections.Generic.List<Il2CppSystem.Object>();
            foreach (IntPtr view in views)
                list.Add(new Il2CppSystem.Object(view));
            Field<IntPtr>(factory, "_views") = list.Pointer;
            return factory;
        }

        private static IntPtr NewView(string name, ConcurrentQueue<string> log)
        {
            IntPtr view = NewObject(Class(NativeClasses.Scene, NativeClasses.SceneNamespace, name));
            Field<IntPtr>(view, "_log") = GCHandle.ToIntPtr(GCHandle.Alloc(log));
            return view;
        }
    }
}
