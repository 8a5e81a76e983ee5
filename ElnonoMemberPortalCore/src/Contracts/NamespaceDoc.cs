// Namespaces that the core imports and that hold no type of their own.
namespace Elnono.MemberPortal.Contracts.Configuration
{
}

namespace Elnono.MemberPortal.Contracts.Resources
{
}

namespace Elnono.MemberPortal.Contracts.Serializers
{
}

namespace Elnono.MemberPortal.Contracts.Services
{
}

namespace Elnono.MemberPortal.Core.Configuration
{
}

namespace Elnono.MemberPortal.Core.Provider
{
}
