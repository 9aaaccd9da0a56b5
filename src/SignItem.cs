/*
 * The reward of one day of the seven-day sign-in.
 */
public class SignItem
{
    public Prop[] props;

    public SignItem(Prop[] props)
    {
        this.props = props;
    }
}
