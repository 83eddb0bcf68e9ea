/*
 * Data contracts of the programs API's responses: the save and delete responses get a success flag
 * and error text from the base class, while the max-revision response stands apart and carries
 * only its number.
 */
using System.Runtime.Serialization;

namespace Quarimex.Pos.Contracts.Data
{
	/// <summary>
	/// A success unless an error is set.
	/// </summary>
	[DataContract]
	public abstract class BaseResponse
	{
		[DataMember]
		public string ErrorText { get; set; }

		[DataMember]
		public bool IsSuccess { get; set; } = true;
	}

	[DataContract]
	public class SaveProgramsResponse : BaseResponse
	{
	}

	[DataContract]
	public class DeleteProgramsResponse : BaseResponse
	{
	}

	[DataContract]
	public class GetProgramsMaxRevisionResponse
	{
		[DataMember]
		public long MaxRevision { get; set; }
	}
}
