/*
 * Material class choice between calculating grades and not calculating them.
 */
namespace MineSched.Results.Types.MaterialTypes
{
    public enum MaterialClassOptions
    {
        CalculateGrades, 
        DontCalculateGrades
    }
}
