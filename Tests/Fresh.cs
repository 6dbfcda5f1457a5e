using System;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runs a call in a new application domain, where every static start runs anew.
    /// </summary>
    static class Fresh
    {
        public static object Run(CrossAppDomainDelegate call)
        {
            AppDomain domain = AppDomain.CreateDomain("fresh", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.DoCallBack(call);
                return domain.GetData("result");
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        public static void Result(object value)
        {
            AppDomain.CurrentDomain.SetData("result", value);
        }
    }
}
