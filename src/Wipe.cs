using System;
using System.IO;
using System.Security.Cryptography;

namespace AdvancedSchedulePro
{
	public class Wipe 
	{
		/// <summary>
		/// Overwrites an existing file with cryptographic random data timesToWrite times, truncates
		/// it, stamps its dates and deletes it. A missing file is a no-op. Every exception is
		/// swallowed after the file is closed again, and the result is false.
		/// </summary>
		public static bool WipeFile( string filename, int timesToWrite )
		{
			FileStream inputStream = null;
			try
			{
				if ( File.Exists( filename ) )
				{
					// Set the files attributes to normal
					File.SetAttributes( filename, FileAttributes.Normal );

					// Calculate the total number of sectors in the file
					double sectors = Math.Ceiling( new FileInfo( filename ).Length / 512.0 );

					// Create a dummy-buffer the size of a sector
					byte[] dummyBuffer = new byte[ 512 ];

					// Create a cryptographic Random Number Generator.
					// This is what I use to create the garbage data.
					RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();

					// Open a FileStream to the file
					inputStream = new FileStream( filename, FileMode.Open );

					int totalWrites = 0;

					// Each pass rewinds and writes whole 512-byte blocks. A 1000-byte file gets
					// two blocks, 1024 bytes, per pass. With timesToWrite at zero or below, the
					// file goes straight to truncation.
					for ( totalWrites = 0; totalWrites < timesToWrite; totalWrites++ )
					{
						// Go to the beginning of the stream
						inputStream.Position = 0;

						// Loop all sectors
						for ( int sectorsWritten = 0; sectorsWritten < sectors; sectorsWritten++ )
						{
							// Fill the dummy-buffer with random data
							rng.GetBytes( dummyBuffer );
								
							// Write it to the stream
							inputStream.Write( dummyBuffer, 0, dummyBuffer.Length );
						}
					}
					// Truncate the file to 0 bytes.
					// This will hide the original file-length if you try to recover the file.
					inputStream.SetLength( 0 );

					// Close the stream
					inputStream.Close();
							
					// As an extra precaution I change the dates of the file so the
					// original dates are hidden if you try to recover the file.
					DateTime dt=new DateTime( 2037, 1, 1, 0, 0, 0 );
					// The file must still exist here, so these calls stay ahead of File.Delete.
					// The UTC setters run last, and their values are the ones kept.
					File.SetCreationTime( filename, dt );
					File.SetLastAccessTime( filename, dt );
					File.SetLastWriteTime( filename, dt );
					File.SetCreationTimeUtc( filename, dt );
					File.SetLastAccessTimeUtc( filename, dt );
					File.SetLastWriteTimeUtc( filename, dt );

					// Finally, delete the file
					File.Delete( filename );
				
				}
			}
			catch
			{
				if ( inputStream != null )
				{
					// On a full disk the close fails like the write did; the handle is freed anyway.
					try
					{
						inputStream.Close();
					}
					catch{}
				}
				return false;
			}
			return true;
		}

	}
}
