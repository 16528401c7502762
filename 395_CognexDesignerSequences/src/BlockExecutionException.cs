/*
 * Exception for block execution failures, carrying a message and optionally the exception that
 * caused it.
 */
using System;

namespace Cognex.Designer.Sequences {
	public class BlockExecutionException : Exception {
		public BlockExecutionException(string errorMessage) : base(errorMessage) {
		}

		public BlockExecutionException(string errorMessage, Exception innerException) : base(errorMessage, innerException) {
		}
	}
}
