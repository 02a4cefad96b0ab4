using Xunit;

/// <summary>The native plumbing of Module1.3: checked arithmetic, the int-keyed tree map and the
/// single-object boxes.</summary>
public unsafe class NativeMapTests
{
	const int ArithmeticOverflow = unchecked((int)0x80070216);

	[Fact]
	public void CheckedArithmeticReturnsHResult534OnOverflowAndLeavesResultUnwritten()
	{
		ulong product = 7;
		Assert.Equal(ArithmeticOverflow, Module1.MultiplyUnsignedChecked(&product, ulong.MaxValue / 3 + 1, 3));
		Assert.Equal(7ul, product);
		Assert.Equal(0, Module1.MultiplyUnsignedChecked(&product, ulong.MaxValue / 3, 3));
		Assert.Equal(ulong.MaxValue, product);

		int sum = 7;
		Assert.Equal(ArithmeticOverflow, Module1.AddSignedChecked(&sum, int.MaxValue - 5, 6));
		Assert.Equal(7, sum);
		Assert.Equal(0, Module1.AddSignedChecked(&sum, int.MaxValue - 5, 5));
		Assert.Equal(int.MaxValue, sum);

		uint usum = 7;
		Assert.Equal(ArithmeticOverflow, Module1.AddUnsignedChecked(&usum, uint.MaxValue - 5, 6));
		Assert.Equal(7u, usum);
	}

	[Fact]
	public void TreeMapInsertsLooksUpIteratesAndErases()
	{
		std.TreeMapBase map;
		std.PairSource less;
		std.TreeSearchResult inserted;
		Module1.TreeAssignFrom(&map, &less);

		foreach (int key in new[] { 5, 2, 8, 1, 3, 9, 7 })
		{
			std.TreeKeyValue value = default;
			value.first = key;
			((byte*)&value)[1679] = (byte)key;
			Module1.TreeEraseRange((std.MapBase*)&map, &inserted, &value);
			Assert.True(inserted.second);
		}
		std.TreeKeyValue again = default;
		again.first = 3;
		Module1.TreeEraseRange((std.MapBase*)&map, &inserted, &again);
		Assert.False(inserted.second);
		Assert.Equal(3, *(int*)((byte*)inserted._Ptr + 32));
		Assert.Equal((byte)3, ((byte*)inserted._Ptr + 32)[1679]);
		Assert.Equal(7ul, map._Mysize);
		Assert.Equal(new[] { 1, 2, 3, 5, 7, 8, 9 }, Keys(&map));

		// Lower bound: the first key not less than the one asked for, else the end (the head).
		std.TreeIteratorResult found;
		int wanted = 4;
		Module1.TreeInsertAt(&map, &found, &wanted);
		Assert.Equal(5, *(int*)((byte*)found._Ptr + 32));
		wanted = 10;
		Module1.TreeInsertAt(&map, &found, &wanted);
		Assert.True(found._Ptr == map._Myhead);

		// Erasing the root (two children), the first and the last node gives each successor.
		foreach (var (key, successor) in new[] { (5, 7), (1, 2), (9, 0) })
		{
			std.TreeIteratorResult next;
			wanted = key;
			Module1.TreeInsertAt(&map, &found, &wanted);
			Module1.TreeInsertHint(&map, &next, found);
			if (successor == 0)
				Assert.True(next._Ptr == map._Myhead);
			else
				Assert.Equal(successor, *(int*)((byte*)next._Ptr + 32));
		}
		Assert.Equal(new[] { 2, 3, 7, 8 }, Keys(&map));
		Assert.Equal(4ul, map._Mysize);

		Module1.ReleaseMapBase((std.MapBase*)&map);
	}

	[Fact]
	public void BoxMoveAssignTakesThePointerAndEmptiesTheSource()
	{
		std.IntBox target, source;
		int* first = (int*)Module1.@new(4ul);
		int* second = (int*)Module1.@new(4ul);
		Module1.IntBoxInit(&target, first);
		Module1.IntBoxInit(&source, second);

		Module1.AssignIntNodeBase(&target, &source);
		Assert.True(target._Ptr == second);
		Assert.True(source._Ptr == null);
		Module1.AssignIntNodeBase(&target, &target);
		Assert.True(target._Ptr == second);

		Module1.SetIntNodePointer(&target, null);
		Assert.True(target._Ptr == null);
	}

	static int[] Keys(std.TreeMapBase* map)
	{
		var keys = new System.Collections.Generic.List<int>();
		std.TreeIteratorWrapper it, end;
		Module1.TreeEndInsert(map, &it);
		Module1.TreeBeginInsert(map, &end);
		for (; Module1.TreeIteratorNotEqual((std.TreeIteratorBase*)&it, (std.TreeIteratorBase*)&end); Module1.TreeIteratorIncrement(&it))
			keys.Add(*Module1.TreeKeyAt(map, Module1.TreeIteratorNodeOf(&it)));
		return keys.ToArray();
	}
}
