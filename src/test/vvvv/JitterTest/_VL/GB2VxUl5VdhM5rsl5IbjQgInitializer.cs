/*
 * Registers this assembly's services with a VL factory: it initializes two dependency assemblies
 * through their own initializers, registers a search path, then registers two types under display
 * names in the "VVVV.Value" category.
 */
using VL.Core;
using VL.Core.CompilerServices;

namespace _JitterTest_
{
    public sealed class GB2VxUl5VdhM5rsl5IbjQgInitializer : AssemblyInitializer<GB2VxUl5VdhM5rsl5IbjQgInitializer>
    {
        protected sealed override void RegisterServices(IVLFactory factory)
        {
            // Dependencies are initialized before this assembly's own types are registered.
            AssemblyInitializer<global::_VL_CoreLib_.LMFQrbYrtQvO4pn4vSywS3Initializer>.Default.Init(factory);
            AssemblyInitializer<global::_VL_CoreLib_VVVV_.GLM1d2Y2hD2MHwjLKXZpSRInitializer>.Default.Init(factory);
            CompilationHelper.RegisterPath(factory, "D:\\Downloads\\jit_VL");
            factory.RegisterType(typeof(global::_JitterTest_.VVVV.Value.JitterMatrixEncoderVL_TSttkfeJHQSN5gkEF54G9o), "JitterMatrixEncoderVL", "VVVV.Value", null);
            factory.RegisterType(typeof(global::_JitterTest_.VVVV.Value.JitterTestApplication_Pu817ClDAhPOqvF24GR8Eh), "JitterTestApplication", "VVVV.Value", null);
        }
    }
}
