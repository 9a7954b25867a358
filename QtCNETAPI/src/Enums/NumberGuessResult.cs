/*
 * Lists the possible results a single number guess can return.
 */
namespace QtCNETAPI.Enums;

public enum NumberGuessResult
{
    Higher,
    Lower,
    Correct,
    Incorrect
}
