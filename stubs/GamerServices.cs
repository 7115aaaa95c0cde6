// Stand-in for XNA's sign-in service namespace (Microsoft.Xna.Framework.GamerServices), which MonoGame
// does not ship. The sources import it and call nothing in it, so it is empty.
namespace Microsoft.Xna.Framework.GamerServices
{
}
