// Stand-in for HOTween: three scripts import these namespaces and call nothing from them.
namespace Holoville.HOTween { class Unused { } }
namespace Holoville.HOTween.Core { class Unused { } }
