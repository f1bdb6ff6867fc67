/*
 * Declares an empty internal class with only a default constructor.
 */
using System.Resources;

namespace ZALRERIX.GPS
{
    class xml
    {
        public xml() { }
    }
}
