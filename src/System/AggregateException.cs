namespace System
{
	using Collections.Generic;
	using Collections.ObjectModel;
	using Linq;
	using Text;

	/// <summary>
	/// Represents one or many errors that occur during runtime.
	/// </summary>
	public class AggregateException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="AggregateException" /> class.
		/// </summary>
		/// <param name="innerExceptions">The exceptions that are the cause of the current exception.</param>
		public AggregateException(IEnumerable<Exception> innerExceptions)
		{
			// Copies the sequence once, so later changes to the source do not affect
			// InnerExceptions; a null argument throws.
			InnerExceptions = new ReadOnlyCollection<Exception>(innerExceptions.ToList());
		}
		
		/// <summary>
		/// The exceptions that are the cause of the current exception.
		/// </summary>
		public ReadOnlyCollection<Exception> InnerExceptions { get; private set; }


		/// <summary>
		/// Flattens an AggregateException instance into a single, new instance.
		/// </summary>
		public AggregateException Flatten()
		{
			// List that will contain the flattened exceptions
			var flattenedExceptions = new List<Exception>();

			// Traverse exception tree to extract flattened exceptions
			foreach (var exception in InnerExceptions)
			{
				var innerAggregateException = exception as AggregateException;

				if (innerAggregateException != null)
				{
					// Recursion
					var flattenedInnerExceptions = innerAggregateException.Flatten().InnerExceptions;
					flattenedExceptions.AddRange(flattenedInnerExceptions);
				}
				else
				{
					// This is a flattened exception, add it to the list
					flattenedExceptions.Add(exception);
				}
				
			}

			// Return a new AggregateException composed of the flattened exceptions
			return new AggregateException(flattenedExceptions);
		}

		/// <summary>
		/// Returns an System.Exception containing a list of exception messages.
		/// </summary>
		/// <returns>An exception containing list of exception messages.</returns>
		public override string ToString()
		{
			// Starts from the base text, then appends each inner exception's full text after a
			// separator line, in order.
			var message = new StringBuilder(base.ToString());

			foreach (var exception in InnerExceptions)
			{
				message.AppendLine("\n-----------------");
				message.AppendLine(exception.ToString());
			}
			
			return message.ToString();
		}
	}
}
