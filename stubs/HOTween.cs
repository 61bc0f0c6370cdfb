// Stand-in for HOTween: three scripts import these namespaces and call nothing from them.
namespace Holoville.HOTween { }
namespace Holoville.HOTween.Core { }
