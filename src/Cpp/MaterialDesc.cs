/*
 * Copies a native material, its shader name and typed parameter list, into managed values.
 */
using System;
using Alamo;

namespace Alamo.CLI
{
	public struct MaterialDesc
	{
		#region Types

		/// <summary>
		/// Values match the native integers that the constructor casts straight into this enum.
		/// </summary>
		public enum ParamType
		{
			Texture = 4,
			Float4 = 3,
			Float3 = 2,
			Float = 1,
			Int = 0,
		}

		public struct Parameter
		{
			public string Name;
			public ParamType Type;

			public int Int;
			public double Float;
			public Vector3 Float3;
			public Vector4 Float4;
			public string Texture;
		}

		#endregion

		#region .ctors

		public unsafe MaterialDesc(Alamo.MaterialDesc* n)
		{
			Shader = new string(n->Shader.c_str());
			
			Parameters = new Parameter[n->Parameters.size()];
			for (int i = 0; i != Parameters.Length; ++i)
			{
				var p = n->Parameters.at((uint) i);
					
				// A ref to the array element lets each field be written in place; a plain local
				// copy of the struct would leave the array unchanged.
				ref Parameter p2 = ref Parameters[i];
				p2.Name = new string(p->Name.c_str());
				p2.Type = (ParamType) p->Type;
				// All five value fields are copied whatever Type says, so unused ones carry
				// whatever the native parameter holds.
				p2.Int = p->Int;
				p2.Float = p->Float;
				p2.Float3 = new Vector3(&p->Float3);
				p2.Float4 = new Vector4(&p->Float4);
				p2.Texture = new string(p->Texture.c_str());
			}
		}

		#endregion

		#region Data
		
		public string Shader;
		public Parameter[] Parameters;

		#endregion
	}
}
