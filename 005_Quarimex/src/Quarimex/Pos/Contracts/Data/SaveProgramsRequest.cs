/*
 * The request that carries the external programs to save, as an array of program contracts.
 */
using System.Runtime.Serialization;

namespace Quarimex.Pos.Contracts.Data
{
	[DataContract]
	public class SaveProgramsRequest
	{
		[DataMember]
		public Program[] Programs { get; set; }
	}
}
