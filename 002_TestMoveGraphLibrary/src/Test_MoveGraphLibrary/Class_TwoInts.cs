/*
 * Keeps two integers, but only when the constructor receives two different values.
 */
namespace Test_MoveGraphLibrary
{
    class Class_TwoInts
    {
        private int nA;
        private int nB;
        public Class_TwoInts(int n0, int n1)
        {
            // Equal values leave both fields at their default of zero.
            if (n0 != n1)
            {
                nA = n0;
                nB = n1;
            }
        }
    }
}
