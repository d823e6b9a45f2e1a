// Namespaces that Dac files name in using directives and that hold no type of this tree.
namespace Devart.Dac.Design
{
}

namespace Devart.Dac.Utils
{
}
