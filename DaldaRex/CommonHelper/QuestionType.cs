/*
 * Question kinds valued 2 and 4. default(QuestionType) is 0, which matches neither.
 */
namespace DaldaRex.CommonHelper
{
	public enum QuestionType
	{
		Binary = 2,
		Quatro = 4,
	}
}
