using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace AdvancedSchedulePro
{
	public class EncodingUtils
	{
		/// <summary>
		/// RijndaelManaged with its defaults: 256-bit key, 128-bit block, CBC, PKCS7. Key and IV
		/// both come from the password. Output is padded up to the next 16-byte multiple, with a
		/// full extra block when the input is already aligned: 20 bytes become 32, and 16 bytes
		/// also become 32.
		/// </summary>
		public static byte[] Encode( byte[] inputData, string password )
		{
			// Create the Rijndael algorithm keyed from the password.
			SymmetricAlgorithm sha = new RijndaelManaged();
			// The salt is a fixed string, so the same password always yields the same key and IV.
			// Decode must use the identical salt.
			byte[] salt = Encoding.ASCII.GetBytes( typeof( string ).ToString() );
			Rfc2898DeriveBytes pwdEncoder = new Rfc2898DeriveBytes( password, salt );
			// Key bytes (32) are taken from the derive stream before IV bytes (16). Swapping the
			// order changes both and makes existing data undecodable.
			sha.Key = pwdEncoder.GetBytes( sha.KeySize / 8 );//32				
			sha.IV = pwdEncoder.GetBytes( sha.BlockSize / 8 );//16
			
			// Create an encryptor to perform the stream transform.
			ICryptoTransform shaEncodingTransform = sha.CreateEncryptor();
			
			byte[] result = null;
			
			using (MemoryStream ms = new MemoryStream())
			{												
				using(CryptoStream cs = new CryptoStream( ms, shaEncodingTransform, CryptoStreamMode.Write ))
				{
					cs.Write( inputData, 0, inputData.Length );
					cs.FlushFinalBlock();
					
					// ms is read before the CryptoStream is disposed, because disposing it closes
					// ms as well.
					ms.Seek( 0, SeekOrigin.Begin );
					
					result= new byte[ms.Length];
					ms.Read( result, 0, result.Length );
				}
			}
			return result;
		}		
		
		/// <summary>
		/// Mirror of Encode. A wrong password or altered input can throw CryptographicException
		/// from FlushFinalBlock.
		/// </summary>
		public static byte[] Decode( byte[] inputData, string password )
		{
			// Create the Rijndael algorithm keyed from the password.
			SymmetricAlgorithm sha = new RijndaelManaged();
			byte[] salt = Encoding.ASCII.GetBytes( typeof( string ).ToString() );
			Rfc2898DeriveBytes pwdEncoder = new Rfc2898DeriveBytes( password, salt );
			sha.Key = pwdEncoder.GetBytes( sha.KeySize / 8 );//32				
			sha.IV = pwdEncoder.GetBytes( sha.BlockSize / 8 );//16
			
			// Create a decryptor to perform the stream transform.
			ICryptoTransform shaDecodingTransform = sha.CreateDecryptor();
			
			byte[] result = null;
			
			using (MemoryStream ms = new MemoryStream())
			{												
				using(CryptoStream cs = new CryptoStream( ms, shaDecodingTransform, CryptoStreamMode.Write ))
				{
					cs.Write( inputData, 0, inputData.Length );
					cs.FlushFinalBlock();
					
					result = new byte[ms.Length];					
					ms.Seek( 0, SeekOrigin.Begin );					
					ms.Read( result, 0, result.Length );
				}
			}
			return result;
		}
	}
}
