/*
 * Pairs a name with a WPF dependency property and gives the pair value equality, so two instances
 * match when their names are equal and they hold the same property object.
 */
using System.Windows;

namespace App.PropertyBinding
{
internal class PropertyBinding2
{
    private string name;
    private DependencyProperty property;
    public PropertyBinding2(string b, DependencyProperty c)
    {
        SetName(b);
        SetProperty(c);
    }

    public string Name()
    {
        return name;
    }
    public void SetName(string b)
    {
        name = b;
    }
    public DependencyProperty Property()
    {
        return property;
    }
    public void SetProperty(DependencyProperty b)
    {
        property = b;
    }
    public override bool Equals(object b)
    {
        PropertyBinding2 c = b as PropertyBinding2;
        if (c == null)
        {
            return false;
        }

        if (Name() == c.Name())
        {
            // The object cast makes this a reference comparison of the two properties.
            return (object) Property() == c.Property();
        }

        return false;
    }
    public override int GetHashCode()
    {
        // Equal pairs hash alike; a null name or property throws here.
        return Name().GetHashCode() ^ Property().GetHashCode();
    }
}
}
