// Stand-in for the Boo runtime's namespace: the scripts import it and call nothing from it.
namespace Boo { }
