// Stand-in for the Facebook plug-in: the scripts name its namespace and call nothing of it.
namespace Facebook {
}
