using Xunit;

namespace VelnoRex.Tests.Helpers;

/// <summary>Tests that change process-wide state (AppDomain values, settings folders, language) run one at a time.</summary>
[CollectionDefinition("AppDomain", DisableParallelization = true)]
public class AppDomainCollection
{
}
