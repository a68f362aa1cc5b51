using MatrixAlgebra;
using Xunit;

public class MatrixTests
{
    [Fact]
    public void Determinant()
    {
        var m = new double[,] { { 2, 4, 6 }, { 1, 2, 5 }, { 0, 1, 1 } };
    }
}
