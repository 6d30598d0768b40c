// Stand-in for XNA's Microsoft.Xna.Framework.Net, which MonoGame does not have: the game only
// imports the namespace and uses none of it, so the empty namespace lets its using lines stand.
namespace Microsoft.Xna.Framework.Net { }
