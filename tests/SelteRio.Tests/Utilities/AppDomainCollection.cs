using Xunit;

namespace SelteRio.Tests.Utilities;

/// <summary>
/// ConfigAppDomain values are process-wide: tests that set them run one at a time.
/// </summary>
[CollectionDefinition("AppDomain values", DisableParallelization = true)]
public class AppDomainCollection
{
}
