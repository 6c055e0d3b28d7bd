using Xunit;

namespace VelnoRex.Tests.Helpers;

/// <summary>Tests that set process-wide AppDomain values (settings folders) run one at a time.</summary>
[CollectionDefinition("AppDomain", DisableParallelization = true)]
public class AppDomainCollection
{
}
