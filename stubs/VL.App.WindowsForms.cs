// Stand-in for VL.App.WindowsForms, the host that runs an exported VL app (not served by any
// registry, and Windows Forms does not run here). A plain console loop: it registers the app's
// nodes, creates the app and updates it about 60 times a second until Ctrl+C or SIGTERM.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using VL.Core;
using VL.Core.CompilerServices;

namespace VL.App.WindowsForms
{
    public sealed class WindowsFormsAppHost : IDisposable
    {
        private readonly Func<NodeContext, object> create;
        private readonly Func<object, object> update;
        private readonly ManualResetEventSlim stopRequested = new ManualResetEventSlim();
        private object app;

        public WindowsFormsAppHost(Func<NodeContext, object> create, Func<object, object> update)
        {
            this.create = create;
            this.update = update;
        }

        public void Run()
        {
            var factory = new Factory();
            foreach (var type in Assembly.GetEntryAssembly().GetTypes())
            {
                var baseType = type.BaseType;
                if (baseType is { IsGenericType: true } && baseType.GetGenericTypeDefinition() == typeof(AssemblyInitializer<>))
                    baseType.GetMethod("Init").Invoke(baseType.GetField("Default").GetValue(null), new object[] { factory });
            }

            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stopRequested.Set();
            };
            using var sigterm = PosixSignalRegistration.Create(PosixSignal.SIGTERM, context =>
            {
                context.Cancel = true;
                stopRequested.Set();
            });
            Console.WriteLine($"Running nodes {string.Join(", ", factory.Nodes)}; press Ctrl+C to stop.");

            app = create(NodeContext.Default);
            while (!stopRequested.Wait(TimeSpan.FromSeconds(1.0 / 60)))
                app = update(app);
            Console.WriteLine("Stopped.");
        }

        public void Dispose() => CompilationHelper.SafeDispose(app);

        private sealed class Factory : IVLFactory
        {
            public readonly List<string> Nodes = new List<string>();
            public readonly List<string> Paths = new List<string>();

            public void RegisterType(Type type, string name, string category, object tags) => Nodes.Add($"{category}.{name}");

            public void RegisterPath(string path) => Paths.Add(path);
        }
    }
}
